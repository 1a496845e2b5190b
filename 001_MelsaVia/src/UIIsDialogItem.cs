/*
 * Shows a confirmation dialog for one item and sends its buttons to the caller's callbacks.
 * Initialize stores the law, yes and no actions and fills the display, with isUseItemHC choosing
 * which of two visibility groups is shown. Yes and No only record their action and enable the end
 * animators. The recorded action runs when OnContainsEnd is called, which also clears the
 * touch-blocking panel that SetTouchDisabled shows.
 */
using UnityEngine;
using System.Collections.Generic;
using NGUIComponents;
using MagicUIGroup;
using System;

public class UIIsDialogItem : UIClassBase
{
	[SerializeField] private List<Color> colTagList;
	[SerializeField] private List<Color> colTagTextList;
	[SerializeField] public XIUITweenAnimator endAnimationArea;
	[SerializeField] public XIUITweenAnimator endAnimationContainer;
	[SerializeField] public MagicUIGroupHcDialogItem itemInfo;
	[SerializeField] public XIUIText textNumDetail;
	[SerializeField] public XIUIVisible btnLaw;
	[SerializeField] public XIUIVisible touchDisablePanel;
	[SerializeField] private MagicUI.MagicUIImg useItemIcon;
	[SerializeField] private XIUIText useItemName;
	[SerializeField] private XIUIText useItemPrice;
	[SerializeField] private XIUIVisible[] hcVisible;
	[SerializeField] private XIUIVisible[] itemVisible;
	[SerializeField] private XIUIText[] textBtns;
	[SerializeField] private string itemBtnText;
	
	private System.Action actBtnLaw;
	private System.Action actBtnYes;
	private System.Action actBtnNo;
	private System.Action actContaintsEnd;

	public void Initialize(Item item, System.Action actBtnLaw, System.Action actBtnYes, System.Action actBtnNo)
	{
		this.actBtnLaw = actBtnLaw;
		this.actBtnYes = actBtnYes;
		this.actBtnNo  = actBtnNo;
		
		SetItem(item);
	}

	private void SetItem(Item item)
	{
		itemInfo.icon.assetId = item.itemId;
		
		// The tag is hidden when tagNum is 0 or the tag is an empty string. Otherwise tagNum
		// indexes both color lists, so it must be below their Count.
		if(item.tagNum == 0 || item.textTag == string.Empty)
		{
			itemInfo.tagBase.gameObject.SetActive(false);
		}
		else
		{
			itemInfo.tagBase.gameObject.SetActive(true);
			itemInfo.tagBase.color = colTagList[item.tagNum];
			itemInfo.textTag.Label.effectColor = colTagTextList[item.tagNum];
			itemInfo.textTag.Text = item.textTag;
		}
		
		itemInfo.textName.Text = item.textName;
		itemInfo.textNum.Text = item.textNum;
		itemInfo.textPrice.Text = item.textPrice;
		itemInfo.textGain.Text = item.textGain;
		itemInfo.textLeft.Text = item.textLeft;

		// Only an exact empty string hides the limit badge; a null textLimit leaves it visible.
		if (item.textLimit == string.Empty)
		{
			itemInfo.limitBase.IsVisible = false;
		}
		else
		{
			itemInfo.limitBase.IsVisible = true;
			itemInfo.textLimit.Text = item.textLimit;
		}

		// For a use-item purchase, the law button is hidden and the use item's icon and name are
		// shown, with textPrice as its price. Every button label also becomes itemBtnText. When
		// isUseItemHC is true, this block leaves those controls unchanged.
		if (!item.isUseItemHC)
		{
			btnLaw.IsVisible = false;
			useItemIcon.assetId = item.useItemAssetId;
			useItemName.Text = item.useItemName;
			useItemPrice.Text = item.textPrice;
			foreach (var textBtn in textBtns)
			{
				textBtn.Text = itemBtnText;
			}
		}

		// The two groups are set to opposite states: hcVisible objects show only for HC items, and
		// itemVisible objects show only for the others.
		foreach (var hcVisibleUnit in hcVisible)
		{
			hcVisibleUnit.IsVisible = item.isUseItemHC;
		}

		foreach (var itemVisibleUnit in itemVisible)
		{
			itemVisibleUnit.IsVisible = !item.isUseItemHC;
		}

	}
	
	// 「UIIsDialogItem」自身を押下不可能状態に設定するメソッド
	public void SetTouchDisabled()
	{
		touchDisablePanel.IsVisible = true;
	}

	public void OnBtnLaw()
	{
		// The touch block is cleared before the law action runs.
		touchDisablePanel.IsVisible = false;

		if (actBtnLaw != null)
		{
			actBtnLaw();
		}
	}

	public void OnBtnYes()
	{
		// Whichever of Yes or No was pressed last becomes the action that OnContainsEnd runs.
		actContaintsEnd = actBtnYes;
		EndAnimation();
	}

	public void OnBtnNo()
	{
		actContaintsEnd = actBtnNo;
		EndAnimation();
	}

	private void EndAnimation()
	{
		endAnimationArea.enabled      = true;
		endAnimationContainer.enabled = true;
	}

	public void OnContainsEnd()
	{
		touchDisablePanel.IsVisible = false;

		if(actContaintsEnd != null)
		{
			actContaintsEnd();
		}
	}

	[Serializable]
	public class Item
	{
		public int itemId;
		public string textName;
		public string textNum;
		public string textPrice;
		public string textGain;
		public string textLimit;
		public string textLeft;
		public int tagNum;
		public string textTag;
		public bool isUseItemHC;
		public int useItemAssetId;
		public string useItemName;
	}
}
