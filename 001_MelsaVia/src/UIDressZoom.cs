using System;
using UnityEngine;
using NGUIComponents;
using MagicUIGroup;

/// <summary>
/// A dress's image at full size. With a second image (the dress before or after evolving)
/// btnChange switches between the two; caution shows the note that the dress looks different
/// once evolved.
/// </summary>
public class UIDressZoom : UIClassBase
{
	[SerializeField] private MagicUIGroupDressImageParentCommon dressImage;
	[SerializeField] private MagicUIGroupDressImageParentCommon dressImageSecond;
	[SerializeField] private XIUIVisible btnChange;
	[SerializeField] private XIUIVisible caution;

	private Action actReturn;

	public void Initialize(MagicUIGroupDressImageParentCommon.DressImage image, MagicUIGroupDressImageParentCommon.DressImage imageSecond, Action actReturn, bool isCaution = false)
	{
		this.actReturn = actReturn;
		dressImage.Set(image);
		dressImage.gameObject.SetActive(true);
		dressImageSecond.gameObject.SetActive(false);
		btnChange.IsVisible = imageSecond != null;
		if (imageSecond != null)
		{
			dressImageSecond.Set(imageSecond);
		}
		caution.IsVisible = isCaution;
	}

	public void OnBtnChange()
	{
		dressImage.gameObject.SetActive(!dressImage.gameObject.activeSelf);
		dressImageSecond.gameObject.SetActive(!dressImage.gameObject.activeSelf);
	}

	public void OnBtnReturn()
	{
		if (actReturn != null)
		{
			actReturn();
		}
	}
}
