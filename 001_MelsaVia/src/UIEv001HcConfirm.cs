using System;

/// <summary>
/// Event dialog asking to pay gems (らら石): the shop's confirm dialog without a title or message.
/// </summary>
public class UIEv001HcConfirm : UIHcConfirm
{
	public void Initialize(bool isEnough, bool isEvent, int price, int possessedHc, Action actBtnLaw, Action actBtnYes, Action actBtnNo)
	{
		Initialize(string.Empty, string.Empty, isEnough, isEvent, price, possessedHc, actBtnLaw, actBtnYes, actBtnNo);
	}
}
