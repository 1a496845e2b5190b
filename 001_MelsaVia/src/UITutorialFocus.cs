using System;
using UnityEngine;

/// <summary>
/// The tutorial's focus: covers the screen but for the objects it is given and draws the eye to
/// them.
/// </summary>
public class UITutorialFocus : NGUIComponents.UIClassBase
{
	[SerializeField] private NGUIComponents.XIUITweenAnimator focusAnimation;

	/// <summary>
	/// Run by Callback once the focus is in place.
	/// </summary>
	public Action callback;

	/// <summary>
	/// The objects left uncovered.
	/// </summary>
	public Transform[] objects { get; private set; }

	public void SetObjects(Transform[] objects)
	{
		this.objects = objects;
	}

	public void StartAnimation()
	{
		focusAnimation.enabled = true;
	}

	public void Callback()
	{
		if (callback != null)
		{
			callback();
		}
	}

	/// <summary>
	/// Covers the whole screen until objects are set.
	/// </summary>
	public void Initalize()
	{
		objects = new Transform[0];
	}

	public void RemoveObjects()
	{
		objects = null;
		focusAnimation.enabled = false;
	}
}
