using System;
using MagicUI;
using NGUIComponents;
using UnityEngine;

/// <summary>
/// Dialog telling that a quest needs more of an item than is held: the item's icon and name, the
/// number needed and held; btnClose runs the close action.
/// </summary>
public class UIBattleSelectUseItemDialogClose : UIClassBase
{
	[SerializeField] private MagicUIImg imgItem;
	[SerializeField] private XIUIText textItemName;
	[SerializeField] private XIUIText textNeedNum;
	[SerializeField] private XIUIText textHaveNum;

	private Action actClose;

	public void Initialize(int iconAssetId, string itemName, int needNum, int haveNum, Action actClose)
	{
		this.actClose = actClose;
		imgItem.assetId = iconAssetId;
		textItemName.Text = itemName;
		textNeedNum.Num = needNum;
		textHaveNum.Num = haveNum;
	}

	public void OnBtnClose()
	{
		if (actClose != null)
		{
			actClose();
		}
	}
}
