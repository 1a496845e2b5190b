using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A state's helper: loads the views its uiList names, shows the loading icon and restores the
/// default background.
/// </summary>
public class StateModule
{
	public enum IconLoadingLocation
	{
		RightBottom,
		CenterBottom,
	}

	private readonly MagicStateBehaviour owner;
	private readonly List<UIAssetLoader> loaders = new List<UIAssetLoader>();
	private Coroutine loading;
	private IconLoadingLocation loadingLocation;

	public StateModule(MagicStateBehaviour owner)
	{
		this.owner = owner;
	}

	/// <summary>
	/// True once the views of uiList are loaded, a frame or more after LoadCommon.
	/// </summary>
	public bool isCommonLoaded { get; private set; }

	public EventList eventList
	{
		get { return owner.eventList; }
	}

	/// <summary>
	/// Loads the owner's uiList with the loading icon at location; in a later frame sets
	/// isCommonLoaded and calls the owner's OnCommonLoaded. isKeepBgm keeps the BGM playing until
	/// the sound manager's ResetIsKeepBGM. No shop or network data is loaded here, so the other
	/// arguments change nothing.
	/// </summary>
	public void LoadCommon(IconLoadingLocation location, bool isSell = true, bool isComunicateNetwork = true, int loadPriority = 0, bool isKeepBgm = false)
	{
		UnloadCommon();
		if (isKeepBgm)
		{
			CriComponent.SoundManager.isKeepBGM = true;
		}
		loadingLocation = location;
		ShowLoading(location);
		foreach (string uiName in owner.uiList ?? new string[0])
		{
			UIAssetLoader loader = new UIAssetLoader();
			loader.LoadFromPath(uiName);
			loaders.Add(loader);
		}
		loading = owner.StartCoroutine(FinishLoad());
	}

	private IEnumerator FinishLoad()
	{
		yield return null;
		loading = null;
		HideLoading(loadingLocation);
		isCommonLoaded = true;
		owner.OnCommonLoaded();
	}

	/// <summary>
	/// Releases what LoadCommon loaded; a load still under way is dropped.
	/// </summary>
	public void UnloadCommon()
	{
		if (loading != null)
		{
			owner.StopCoroutine(loading);
			loading = null;
			HideLoading(loadingLocation);
		}
		foreach (UIAssetLoader loader in loaders)
		{
			loader.Unload();
		}
		loaders.Clear();
		isCommonLoaded = false;
	}

	public void ShowLoading(IconLoadingLocation location)
	{
		MagicViewManager.Instance.loadingManager.StartIconLoading(location, owner.name);
	}

	public void HideLoading(IconLoadingLocation location)
	{
		MagicViewManager.Instance.loadingManager.EndIconLoading(location, owner.name);
	}

	/// <summary>
	/// Calls onDone once the images of the views just built are loaded (they report a frame after
	/// their id is set).
	/// </summary>
	public void WaitForAssetLoad(Action onDone = null)
	{
		owner.StartCoroutine(WaitFrame(onDone));
	}

	private IEnumerator WaitFrame(Action onDone)
	{
		yield return null;
		if (onDone != null)
		{
			onDone();
		}
	}

	public void ChangeToDefaultBackground()
	{
		MagicViewManager.Instance.ChangeBackground(null);
	}
}
