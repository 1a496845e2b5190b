using System;
using NGUIComponents;
using UnityEngine;

/// <summary>
/// Event dialog asking to pay gems (らら石): the price against the gems held, with law, yes and no
/// buttons.
/// </summary>
public class UIEv001HcConfirm : UIClassBase
{
	[SerializeField] private XIUIText textPrice;
	[SerializeField] private XIUIText textPossessedHc;
	[SerializeField] private XIUIVisible enoughVisible;
	[SerializeField] private XIUIVisible eventVisible;

	private Action actBtnLaw;
	private Action actBtnYes;
	private Action actBtnNo;

	public void Initialize(bool isEnough, bool isEvent, int price, int possessedHc, Action actBtnLaw, Action actBtnYes, Action actBtnNo)
	{
		this.actBtnLaw = actBtnLaw;
		this.actBtnYes = actBtnYes;
		this.actBtnNo = actBtnNo;
		textPrice.Num = price;
		textPossessedHc.Num = possessedHc;
		enoughVisible.IsVisible = isEnough;
		eventVisible.IsVisible = isEvent;
	}

	public void OnBtnLaw()
	{
		if (actBtnLaw != null)
		{
			actBtnLaw();
		}
	}

	public void OnBtnYes()
	{
		if (actBtnYes != null)
		{
			actBtnYes();
		}
	}

	public void OnBtnNo()
	{
		if (actBtnNo != null)
		{
			actBtnNo();
		}
	}
}
