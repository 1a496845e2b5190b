using System;
using UnityEngine;
using NGUIComponents;
using MagicUI;
using MagicUIGroup;

/// <summary>
/// Dress menu: the character's name and stand image, the dress's thumb and info, and the buttons
/// to zoom, enhance, retype, evolve, open the note and go back. A button given no action is hidden.
/// </summary>
public class UIDressMenu : UIClassBase
{
	/// <summary>
	/// Index into btnList.
	/// </summary>
	public enum ButtonType
	{
		Enhancement,
		Retype,
		Evolve,
		Note,
	}

	[SerializeField] private XIUIText textCharaName;
	[SerializeField] private MagicUIImg standImage;
	[SerializeField] private MagicUIGroupDressThumbParentCommon dressThumb;
	[SerializeField] private MagicUIGroupDressInfoParentCommon dressInfo;
	[SerializeField] private XIUIVisible[] btnList;
	[SerializeField] private XIUIVisible tutorialArrow;

	private Action actZoom;
	private Action actEnhance;
	private Action actRetype;
	private Action actEvolve;
	private Action actNote;
	private Action actReturn;

	public void Initialize(string charaName, int standAssetId, MagicUIGroupDressThumbParentCommon.DressThumb thumb,
		MagicUIGroupDressInfoParentCommon.DressInfo info, Action actZoom, Action actEnhance, Action actRetype,
		Action actEvolve, Action actNote, Action actReturn, bool isTutorial = false)
	{
		this.actZoom = actZoom;
		this.actEnhance = actEnhance;
		this.actRetype = actRetype;
		this.actEvolve = actEvolve;
		this.actNote = actNote;
		this.actReturn = actReturn;

		textCharaName.Text = charaName;
		standImage.assetId = standAssetId;
		dressThumb.Set(thumb);
		dressInfo.Set(info);

		btnList[(int)ButtonType.Enhancement].IsVisible = actEnhance != null;
		btnList[(int)ButtonType.Retype].IsVisible = actRetype != null;
		btnList[(int)ButtonType.Evolve].IsVisible = actEvolve != null;
		btnList[(int)ButtonType.Note].IsVisible = actNote != null;
	}

	/// <summary>
	/// Points the tutorial at the button of ButtonType type.
	/// </summary>
	public void SetTutorialFocus(UITutorialFocus focus, int type)
	{
		focus.SetObjects(new Transform[] { btnList[type].transform, tutorialArrow.transform });
		tutorialArrow.transform.position = btnList[type].transform.position;
		tutorialArrow.IsVisible = true;
		focus.StartAnimation();
	}

	public void HideTutorial()
	{
		tutorialArrow.IsVisible = false;
	}

	public void OnBtnZoom()
	{
		Run(actZoom);
	}

	public void OnBtnEnhancement()
	{
		Run(actEnhance);
	}

	public void OnBtnRetype()
	{
		Run(actRetype);
	}

	public void OnBtnEvolve()
	{
		Run(actEvolve);
	}

	public void OnBtnNote()
	{
		Run(actNote);
	}

	public void OnBtnReturn()
	{
		Run(actReturn);
	}

	private static void Run(Action action)
	{
		if (action != null)
		{
			action();
		}
	}
}
