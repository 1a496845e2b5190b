/*
 * Runs the item shop's main screen as a child state of ItemShopState. It waits until the parent
 * has its UI and data ready, then either warns and leaves when no products are listed, or opens
 * the product list with actItem as the tap handler. actItem looks up the tapped item's master shop
 * row, checks its sales schedule, and compares the price with what the player holds in that item's
 * currency: the wallet's totalGem when the currency equals parent.masterItemId, otherwise the
 * count stored on the list entry. With enough held, the item detail dialog opens and its confirm
 * callback leads to purchase. Otherwise the screen offers a move to the gem shop or shows a
 * shortage warning, and input stays disabled through parent.setIsEventEnable until a dialog's
 * close callback turns it back on.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Arbor;
using UnityEngine;

[AddBehaviourMenu("Magic/ItemShop/ItemShopMainState")]
public class ItemShopMainState : GenericMagicStateBehaviour<ItemShopState>
{
	[SerializeField]
	public StateLink _purchaseStateLink;

	[SerializeField]
	public StateLink _updateResultStateLink;

	[SerializeField]
	public StateLink _reloadStateLink;   //トレード用の退避先

	[SerializeField]
	public StateLink _hcShopStateLink;   //らら石ショップに移動する際の遷移先

	[NonSerialized]
	bool isProductListLoaded;

	[NonSerialized]
	bool isBalanceUpdated;

	/// <summary>
	/// The coroutine is started before the base call and only polls flags, so it reads nothing
	/// during this frame.
	/// </summary>
	public override void OnStateBegin()
	{
		StartCoroutine(Initialize());
		base.OnStateBegin();
	}

	public override void OnStateEnd()
	{
		base.OnStateEnd();
		// Only the item-level dialogs (detail, pack, confirm) are removed here; the list view
		// stays with the parent, which removes it in its own DisposeUI.
		parent.DisposeUIIsDialogItem();
	}

	IEnumerator<object> Initialize()
	{
        // isUILoaded follows the parent's common module load, which the parent starts in its own
        // OnStateBegin.
        while (!parent.isUILoaded)
        {
            yield return null;
        }

		// isDataLoaded turns true only after the parent's restore, balance and product-list steps
		// have all finished.
		parent.ShowLoadingIcon();
		
		// Updating balance and loading product are waitable.
		while (!parent.isDataLoaded())
			yield return null;

		parent.HideLoadingIcon();

		// The list is empty when no master row passes the parent's group, limit and schedule
		// filters.
		if (parent.itemDataList.Count == 0)
        {
			// らら石パックが一つも登録されていない時は、警告ダイアログを表示して前の画面に戻る
			string msg="現在アイテムショップは\n利用できません。";

			if(parent.isTradeShop){
				msg = string.Format("現在、{0}は\n利用できません。",parent.tradeShopTitleText);
			}
			// The close callback checks parent before moving back, because the dialog can close
			// after this state has been torn down.
			MagicViewManager.Instance.dialogManager.ShowWarning("確認", msg, false, onClose: eventList.Add(() => {
				if(parent != null){
					parent.MoveBack();
				}
			}));
        }
        else
		{
            // Input is turned on before the list opens; the list's selection wrapper turns it off
            // again before actItem runs.
            parent.setIsEventEnable(true);
			parent.ShowHcDialog(actItem);
        }
	}

	/// <summary>
	/// Closing the warning goes through _reloadStateLink instead of turning input back on, so the
	/// screen is rebuilt rather than left showing an expired item.
	/// </summary>
	void showTimeOutWarning(){
		// トレードの場合は交換期間終了にする
		string title="販売終了";
		string message="この商品は販売期間を\n終了しています。";

		if(parent.isTradeShop){
			title="交換終了";
			message = "この商品は交換期間を\n終了しています。";;
		}

		MagicViewManager.Instance.dialogManager.ShowWarning(title, message, false,
															onClose: () => { Transition(_reloadStateLink); });
	}

	void actItem(int selectedItemIndex)
	{
        // Input stays off until a dialog's close path (tranNo, a state transition or the reload
        // link) handles it.
        parent.setIsEventEnable(false);

		parent.selectedItemIndex = selectedItemIndex;
        // The list count is stored so that, on return, ShowHcDialog can compare it with the new
        // count and drop the saved scroll position if the length changed.
        parent.savelistNum = parent.itemDataList.Count;

		// The master row is matched by masterItemShopId, taken from the tapped list entry.
		MasterItemShop.Param itemShopParam = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.ItemShop.param.Find((MasterItemShop.Param x) => {
			return x.masterItemShopId == parent.itemDataList[selectedItemIndex].masterItemShopId;
		});

		// Only rows with a non-zero masterScheduleId are checked; a row with id 0 is always
		// treated as on sale.
		if (itemShopParam.masterScheduleId != 0 &&
            !ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[itemShopParam.masterScheduleId])
        ){

			showTimeOutWarning();

		}else{

			// This local actLaw opens the notation dialog without turning input back on, unlike
			// the method of the same name further down.
			System.Action actLaw = delegate () {
	            parent.ShowNotationDialog();
	        };

	        System.Action tranNo = delegate () {
	            parent.DisposeUIIsDialogItem();
	            parent.setIsEventEnable(true);
	        };

	        // The schedule is checked again on confirm because time can pass while the detail
	        // dialog is open.
	        System.Action tranYes = delegate () {

	            // 戻った時に一覧の位置を合わせるためスクロール位置を保持
	            parent.saveScrollPostion  = parent.uiIsDialog.GetScrollViewPosition();
	            // Scroll position and clip offset are saved before leaving so ShowHcDialog can put
	            // the list back where it was.
	            parent.saveScrollClipOffset  = parent.uiIsDialog.GetScrollViewClipOffset();

				if (itemShopParam.masterScheduleId != 0 &&
	                !ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[itemShopParam.masterScheduleId])
	            ){
					showTimeOutWarning();
				}else{
		            // らら石購入画面に行く
		            Transition(_purchaseStateLink);
				}

	        };

			// 購入するアイテムがららいしだったらららいしの所持数を参照する。
			if( itemShopParam.currencyItemId == parent.masterItemId )
			{
				// らら石を持っているとき
				if (itemShopParam.price <= HcWallet.Instance.Get().totalGem)
				{
					// アイテム情報ダイアログ表示
					showUiDialogItem(selectedItemIndex, actLaw, tranYes, tranNo);
				}
				else
				{
					// ららいしショップ画面へ移動
					System.Action _tranYes = delegate () {
			            // 戻った時に一覧の位置を合わせるためスクロール位置を保持
			            parent.saveScrollPostion  = parent.uiIsDialog.GetScrollViewPosition();
			            parent.saveScrollClipOffset  = parent.uiIsDialog.GetScrollViewClipOffset();

						// Scroll values are read before DisposeUI, because DisposeUI removes
						// uiIsDialog.
						parent.DisposeUI();

						// らら石ショップ状態に移行
						Transition(_hcShopStateLink);
					};

	                // らら石確認
	                if (parent.uiHcConfirm == null)
	                {
	                    // The confirm view is created once and reused until DisposeUIIsDialogItem
	                    // removes it.
	                    parent.uiHcConfirm = MagicViewManager.Instance.AddView<UIHcConfirm>(parent.viewObjectTag);
	                }
					// The dialog shows the price against the wallet's totalGem. Yes goes to the
					// gem shop; no removes the dialogs and turns input back on.
					parent.uiHcConfirm.Initialize("確認", "らら石が足りません。\nショップに移動します。", false, false, 
						itemShopParam.price, HcWallet.Instance.Get().totalGem, eventList.Add(actLaw), eventList.Add(_tranYes), eventList.Add(tranNo));
				}
			}
			else
			{
				// らら石以外の所持数をチェック
				if (itemShopParam.price  <= parent.itemDataList[selectedItemIndex].useItemHasCount)
				{
					// 十分所持している場合はアイテム情報ダイアログ表示
					showUiDialogItem(selectedItemIndex, actLaw, tranYes, tranNo);
				}else{

					// Example: price 300 with 120 held gives lackNum 180.
					int lackNum = itemShopParam.price  - parent.itemDataList[selectedItemIndex].useItemHasCount;
					string txtDialog = string.Format("{0}が\n{1}足りません。", parent.itemDataList[selectedItemIndex].useItemName, lackNum);
					// For currency id 5000 the message leaves out the item name; the parent reads
					// that currency's count from dataUserGame.riff rather than from the item list.
					if( itemShopParam.currencyItemId == 5000 )
					{
						txtDialog = string.Format("{0}リフ足りません。",lackNum);
					}

					// Closing the warning runs tranNo, which removes the item dialogs and turns
					// input back on.
					MagicViewManager.Instance.dialogManager.ShowWarning("確認", txtDialog, false, onClose: tranNo);
				}
			}
		}
	}

    /// <summary>
    /// Copies the display fields of the selected list entry into a new UIIsDialogItem.Item and
    /// opens the detail view, which is created once and reused. Each callback is registered through
    /// eventList.
    /// </summary>
    void showUiDialogItem(int selectedItemIndex,System.Action actLaw, System.Action tranYes, System.Action tranNo)
    {
        // ショップ画面
        if (parent.uiIsDialogItem == null)
        {
            parent.uiIsDialogItem = MagicViewManager.Instance.AddView<UIIsDialogItem>(parent.viewObjectTag);
        }

		UIIsDialogItem.Item uiItem = new UIIsDialogItem.Item();

        uiItem.itemId = parent.itemDataList[selectedItemIndex].itemId;
        uiItem.textName = parent.itemDataList[selectedItemIndex].textName;
        uiItem.textPrice = parent.itemDataList[selectedItemIndex].textPrice;
        uiItem.textGain = parent.itemDataList[selectedItemIndex].textGain;
        uiItem.textLimit = parent.itemDataList[selectedItemIndex].textLimit;
        uiItem.textLeft = parent.itemDataList[selectedItemIndex].textLeft;
        uiItem.tagNum = parent.itemDataList[selectedItemIndex].tagNum;
        uiItem.textTag = parent.itemDataList[selectedItemIndex].textTag;

        uiItem.isUseItemHC = parent.itemDataList[selectedItemIndex].isUseItemHC;
        uiItem.useItemAssetId = parent.itemDataList[selectedItemIndex].useItemAssetId;
        uiItem.useItemName = parent.itemDataList[selectedItemIndex].useItemName;

        parent.uiIsDialogItem.Initialize(uiItem,
                                        eventList.Add(actLaw),
                                        eventList.Add(tranYes),
                                        eventList.Add(tranNo));
    }

    /// <summary>
    /// Turns input off and moves to the update-result state.
    /// </summary>
    void actUpdate()
    {
        parent.setIsEventEnable(false);
        Transition(_updateResultStateLink);
    }

    /// <summary>
    /// Unlike the local delegate in actItem, this turns input back on when the notation dialog
    /// closes.
    /// </summary>
    void actLaw()
    {
        parent.setIsEventEnable(false);
        parent.ShowNotationDialog(()=>{parent.setIsEventEnable(true);});
    }

    /// <summary>
    /// Turns input off while the rules dialog is open and back on when it closes.
    /// </summary>
    void actRule()
    {
        parent.setIsEventEnable(false);
        parent.ShowRuleDialog(()=>{parent.setIsEventEnable(true);});
    }

    void actReturn()
    {
        parent.setIsEventEnable(false);
        parent.uiIsDialog.Hide();
    }

    /// <summary>
    /// Leaves the shop by the parent's return link, but only while parent is still set.
    /// </summary>
    void actOnHide()
    {
        // らら石へ戻る
        if (parent != null)
        {
            parent.MoveBack();
        }
    }
}
