using System;
using MagicUI;
using NGUIComponents;
using UnityEngine;

/// <summary>
/// Dialog asking to recover the event life with an item: the item's name and icon, the number used
/// and the number held; btnNo and btnOk answer through their actions.
/// </summary>
public class UIEv001DialogLifeRecovery : UIClassBase
{
	[SerializeField] private XIUIText textItemName;
	[SerializeField] private MagicUIImg imgItem;
	[SerializeField] private XIUIText textReqNum;
	[SerializeField] private XIUIText textHaveNum;

	private Action actNo;
	private Action actOk;

	public void Initialize(string itemName, int iconAssetId, int reqNum, int haveNum, Action actNo, Action actOk)
	{
		this.actNo = actNo;
		this.actOk = actOk;
		textItemName.Text = itemName;
		imgItem.assetId = iconAssetId;
		textReqNum.Num = reqNum;
		textHaveNum.Num = haveNum;
	}

	public void OnBtnNo()
	{
		if (actNo != null)
		{
			actNo();
		}
	}

	public void OnBtnOk()
	{
		if (actOk != null)
		{
			actOk();
		}
	}
}
