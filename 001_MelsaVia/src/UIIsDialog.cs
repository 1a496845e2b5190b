/*
 * Builds and drives a scrollable shop dialog. Initialize stores the button callbacks, can switch
 * to a trade-shop layout, shows the caller's count and rebuilds one row per Item from
 * itemTemplate. The row and button handlers pass on to the stored callbacks, and OnBtnItem turns
 * the pressed row back into its list index. Closing takes two steps: Hide records actOnHide and
 * enables the end animators, and that action runs only when OnContainsEnd is called later. The
 * scroll panel's position can be read out and passed back into Initialize to restore it after a
 * rebuild.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NGUIComponents;
using MagicUIGroup;
using System;
using MagicUI;

public class UIIsDialog : UIClassBase
{
	/// <summary>
	/// Row button labels: index 0 is used for rows whose isUseItemHC is true, index 1 for the
	/// others.
	/// </summary>
	[SerializeField] private string[] btnTexts = new string[2];
	[SerializeField] public XIUITweenAnimator endAnimationArea;
	[SerializeField] public MagicUIGroupIsDialogList listContainer;
	[SerializeField] public XIUITweenAnimator endAnimationContainer;
	[SerializeField] public XIUIText textMyHc;
	[SerializeField] public MagicUIGroupIsDialogItem itemTemplate;
	[SerializeField] public XIUIText label;
	[SerializeField] public XIUIVisible touchDisablePanel;
	[SerializeField] private GameObject btnContainer;
	/// <summary>
	/// Tag background colors are indexed directly by Item.tagNum, as are the colors in
	/// colTagTextList. Any non-zero tagNum shown with a tag must be below both lists' Count.
	/// </summary>
	[SerializeField] private List<Color> colTagList;
	[SerializeField] private List<Color> colTagTextList;
	[SerializeField] private UIGrid itemGrid;
	[SerializeField] private UIScrollView itemScrollView;
	[SerializeField] private UIPanel itemScrollViewPanel;
	private Vector3 localPosition;
	private Vector2 clipOffset;
	[SerializeField] private string tradeShopTitleText;
	[SerializeField] private XIUIText titleText;
	[SerializeField] private XIUIVisible[] itemTradeRemoveObjects;
	private System.Action<int> actItem;
	private System.Action actUpdate;
	private System.Action actLaw;
	private System.Action actRule;
	private System.Action actReturn;
	private System.Action actOnHide;
	private System.Action actContaintsEnd;

	public bool isTradeShop { get; set; }
	
	public void Initialize(int numMyHc, bool isTradeShop, List<Item> itemList, System.Action<int> actItem,
		System.Action actUpdate, System.Action actLaw, System.Action actRule, System.Action actReturn, 
		System.Action actOnHide, Vector3 localPosition, Vector2 clipOffset)
	{
		this.isTradeShop = isTradeShop;
		
		this.actItem   = actItem;
		this.actUpdate = actUpdate;
		this.actLaw    = actLaw;
		this.actRule   = actRule;
		this.actReturn = actReturn;
		this.actOnHide = actOnHide;

		// Trade-shop mode hides the listed objects and the button container, and it changes the
		// title only when tradeShopTitleText is set.
		if (this.isTradeShop)
		{
			if (itemTradeRemoveObjects != null)
			{
				foreach (var itemRemoveObject in itemTradeRemoveObjects)
				{
					itemRemoveObject.IsVisible = false;
				}
			}

			if (btnContainer != null)
			{
				btnContainer.SetActive(false);
			}

			if (!string.IsNullOrEmpty(tradeShopTitleText))
			{
				titleText.Text = tradeShopTitleText;
			}
		}
		
		SetMyHc(numMyHc);
		this.localPosition = localPosition;
		this.clipOffset    = clipOffset;
		SetItem(itemList);
	}
	
    public void SetMyHc(int num)
    {
        textMyHc.Num = num;
    }

    private void SetItem(List<Item> itemList)
    {
        // Each old row is detached before Destroy because Unity destroys objects only at the end
        // of the frame. If they stayed parented, the Reposition below would still lay them out.
        for(int i = 0; i < listContainer.itemList.Count; i++)
        {
            listContainer.itemList[i].gameObject.transform.parent = null;
            UnityEngine.Object.Destroy(listContainer.itemList[i].gameObject);
        }
        listContainer.itemList.Clear();

        if(!isTradeShop)
        {
            // In the normal layout the button container sits inside the grid. Taking it out here
            // and re-adding it after the loop makes it the last child, after the new rows.
            btnContainer.transform.parent = null;
        }

        itemGrid.Reposition();
        for(int i = 0; i < itemList.Count; i++)
        {
            MagicUIGroupIsDialogItem item = UnityEngine.Object.Instantiate(itemTemplate);
            var itemObj = item.gameObject;
            itemObj.transform.SetParent(itemGrid.transform);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.SetActive(true);
            itemObj.name = "item" + i;
            
            item.icon.assetId = itemList[i].itemId;
            if (0 != itemList[i].useItemAssetId)
            {
                item.useItem.assetId = itemList[i].useItemAssetId;
            }
            item.textUseItem.Text = itemList[i].useItemName;
            item.textBtn.Text = btnTexts[itemList[i].isUseItemHC ? 0 : 1];

            // The tag is hidden when tagNum is 0 or the tag is an exact empty string. A null
            // textTag is not equal to string.Empty, so with a non-zero tagNum the tag still shows.
            if(itemList[i].tagNum == 0 || itemList[i].textTag == string.Empty)
            {
                item.tagBase.gameObject.SetActive(false);
            }
            else
            {
                item.tagBase.gameObject.SetActive(true);
                item.tagBase.color = colTagList[itemList[i].tagNum];
                item.textTag.Label.effectColor = colTagTextList[itemList[i].tagNum];
                item.textTag.Text = itemList[i].textTag;                
            }

            item.textName.Text = itemList[i].textName;
            item.textPrice.Text = itemList[i].textPrice;
            item.textGain.Text = itemList[i].textGain;

            if (itemList[i].textLimit == string.Empty)
            {
            	item.limitBase.IsVisible = false;
            }
            else
            {
            	item.limitBase.IsVisible = true;
                item.textLimit.Text = itemList[i].textLimit;
            }

            // Rows are added in input order, so each row's position here equals its index in
            // itemList, which OnBtnItem depends on.
            listContainer.itemList.Add(item);
        }

        if(!isTradeShop)
        {
            btnContainer.transform.SetParent(itemGrid.transform);
        }
        itemGrid.Reposition();
        // The coroutine is started by name, so renaming ResetScrview fails at run time instead of
        // at compile time.
        StartCoroutine("ResetScrview");
    }

    private IEnumerator ResetScrview()
    {
        yield return null;
        itemScrollView.ResetPosition();
        // Waiting one frame lets the grid's new layout settle before the reset. The saved state is
        // applied only when both y values are non-zero, so passing Vector3.zero and Vector2.zero
        // leaves the view at its reset position.
        if(localPosition.y != 0.0f && clipOffset.y != 0.0f)
        {
            itemScrollViewPanel.transform.localPosition = localPosition;
            itemScrollViewPanel.clipOffset = clipOffset;
        }
    }

    public void Hide()
    {
        actContaintsEnd = actOnHide;
        EndAnimation();
    }

    public void SetTouchDisabled()
    {
    }

    public void OnBtnItem(MagicUIGroupIsDialogItem item)
    {
        if(actItem != null)
        {
            // The pressed row is found by reference, and a row that isn't in the list triggers no
            // call.
            for(int i = 0; i < listContainer.itemList.Count; i++)
            {
                if (listContainer.itemList[i] == item)
                {
                    actItem(i);
                    break;
                }
            }
        }
    }

    public void OnBtnUpdate()
    {
        if(actUpdate != null)
        {
            actUpdate();
        }
    }

    public void OnBtnLaw()
    {
        if(actLaw != null)
        {
            actLaw();
        }
    }

    public void OnBtnRule()
    {
        if(actRule != null)
        {
            actRule();
        }
    }

    public void OnBtnReturn()
    {
        if(actReturn != null)
        {
            actReturn();
        }
    }

    private void EndAnimation()
    {
        // This only enables the two animators; the stored close action runs later, in
        // OnContainsEnd.
        endAnimationArea.enabled      = true;
        endAnimationContainer.enabled = true;
    }

    public void OnContainsEnd()
    {
        if(actContaintsEnd != null)
        {
            actContaintsEnd();
        }
    }

    public Vector3 GetScrollViewPosition()
    {
        return itemScrollViewPanel.transform.localPosition;
    }

    public Vector2 GetScrollViewClipOffset()
    {
        return itemScrollViewPanel.clipOffset;
    }

    public string getTradeShopTitleText()
    {
        return tradeShopTitleText;
    }

	/// <summary>
	/// Row data read by SetItem: tagNum picks the tag colors (0 means no tag), isUseItemHC picks
	/// the button text, and an empty textLimit hides the limit badge.
	/// </summary>
	[Serializable]
	public class Item
	{
		public int itemId;
		public string textName;
		public string textPrice;
		[Multiline]
		public string textGain;
		public string textLimit;
		public string textLeft;
		public int tagNum;
		public string textTag;
		public int masterItemShopId;
		public int sortOrder;
		public bool isUseItemHC;
		public int useItemAssetId;
		public string useItemName;
		public int useItemHasCount;
	}
}
