/*
 * Fills the confirm dialog from the arguments to Initialize and keeps its three actions; each
 * button handler then runs its own action. Initialize must come first, and a null action leaves
 * its button doing nothing.
 */
using System;
using NGUIComponents;
using UnityEngine;

/// <summary>
/// らら石の確認ダイアログ: the price against the gems held, with law, yes and no buttons.
/// </summary>
public class UIHcConfirm : UIClassBase
{
	[SerializeField] public XIUIText textTitle;
	[SerializeField] public XIUIText textMessage;
	[SerializeField] public XIUIText textPrice;
	[SerializeField] public XIUIText textPossessedHc;
	[SerializeField] public XIUIVisible enoughVisible;
	[SerializeField] public XIUIVisible eventVisible;

	private Action actBtnLaw;
	private Action actBtnYes;
	private Action actBtnNo;

	public void Initialize(string title, string message, bool isEnough, bool isEvent, int price, int possessedHc,
		Action actBtnLaw, Action actBtnYes, Action actBtnNo)
	{
		// The actions are kept until the next Initialize replaces them.
		this.actBtnLaw = actBtnLaw;
		this.actBtnYes = actBtnYes;
		this.actBtnNo  = actBtnNo;

		textTitle.Text = title;
		textMessage.Text = message;
		textPrice.Num = price;
		textPossessedHc.Num = possessedHc;
		// Both markers follow the caller's flags as given; nothing here compares price with
		// possessedHc.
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
