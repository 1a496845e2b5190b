/*
 * Acts as the parent state of the item shop: it loads the common UI module, then runs an order
 * restore, a balance query and a product-list build, and exposes the results to child states such
 * as ItemShopMainState through isDataLoaded, itemDataList and the wallet. The restore runs first;
 * balance and list start only if it ends without failure. A restore or balance error shows a
 * dialog that calls MoveBack once it is closed. The product list is built from master ItemShop
 * rows filtered by shop group, purchase limit and schedule, then sorted by sortOrder from high to
 * low. The class also owns the shop's views, each created on first use under one view tag and
 * removed in DisposeUI, and it keeps the input, scroll and loading-icon state that the child state
 * shares.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Arbor;
using Aries.Common;

[AddBehaviourMenu("Magic/ItemShop/ItemShopState")]
public class ItemShopState : MagicStateBehaviour
{
	public const int HcMaxLimit = 9999999;

	/// <summary>
	/// Layer value passed to CreateLayerInfo when the list view is first created.
	/// </summary>
	const int HcShopLayer = 3600;

	/// <summary>
	/// Every view in this class is added under ViewObjectTag; LoadingIconTag pairs the start and
	/// end calls of the loading icon.
	/// </summary>
	const string ViewObjectTag = "LoadingManager";
	const string LoadingIconTag = "ItemShopState";

	[SerializeField]
	public StateLink returnStateLink;

	[NonSerialized]
	public UIDialogWebView uiDialogWebView;

	/// <summary>
	/// Completion flags set by the loading coroutines and reset at the start of
	/// UpdateProductAndBalance.
	/// </summary>
	bool isBalanceLoaded;
	bool isProductListLoaded;
	bool isRestoreOrderEnd;
	bool isRestoreOrderFailed;

	/// <summary>
	/// Filled by UpdateProductList and indexed by the child state with the selected index, so it
	/// must not be rebuilt while a selection is in use.
	/// </summary>
	[NonSerialized]
	public List<UIIsDialog.Item> itemDataList = new List<UIIsDialog.Item>();

	/// <summary>
	/// A shop row whose currencyItemId equals this value is priced against the wallet's totalGem
	/// rather than an item count.
	/// </summary>
	public int masterItemId { get { return 4000; } }

	public string viewObjectTag { get { return ViewObjectTag; } }

	public UIIsDialog uiIsDialog { get; set; }

	public UIIsDialogItem uiIsDialogItem { get; set; }

	public UIHcDialogItemPac uiHcDialogItemPac { get; set; }

	public UIHcConfirm uiHcConfirm { get; set; }

	public UIHcUpdateResult uiHcUpdateResult { get; set; }

	public void setIsEventEnable(bool enable){
		eventList.isEventEnable = enable;
	}

	public int uiLayer { get { return HcShopLayer; } }

    public string tradeShopTitleText { get; set; }
    public bool isTradeShop { get; set; }

    // 一覧表示位置保存用
    public int savelistNum { get; set; }
    /// <summary>
    /// Scroll state saved by the child before leaving and used once by the next ShowHcDialog.
    /// </summary>
    public Vector3 saveScrollPostion { get; set; }
    public Vector2 saveScrollClipOffset{ get; set; }
    public int selectedItemIndex { get; set; }          // 選択されているItemのIndex

    /// <summary>
    /// True once the common module loaded by OnStateBegin has finished.
    /// </summary>
    public bool isUILoaded { get { return module.isCommonLoaded; } }

    /// <summary>
    /// Names of the views this state needs; a new array is returned on each read.
    /// </summary>
    public override string[] uiList
    {
        get
        {
            return new string[] {
                "UIIsDialog",                    
                "UIIsDialogItem",
                "UIHcDialogItemPac",
				"UIHcUpdateResult",
                "UIHcConfirm",
                "UIDialogWebView"
            };
        }
    }

    public void MoveErrorInfomation()
    {
    }

    public void MoveInformation(string title, string msg)
    {
        /* 注意文表示（致命的なエラー） */
        MagicViewManager.Instance.dialogManager.ShowWarning(title, msg, false);
    }

    public override void OnStateBegin()
	{
		// The load has to start here, because Initialize waits on isUILoaded before fetching data.
		module.LoadCommon(StateModule.IconLoadingLocation.RightBottom);
		StartCoroutine(Initialize());
		base.OnStateBegin();
	}

    /// <summary>
    /// Views are removed first, then hiding the icon restores the header and footer actions, then
    /// the module is unloaded.
    /// </summary>
    public override void OnStateEnd()
	{
		base.OnStateEnd();
		DisposeUI();
		HideLoadingIcon();
		module.UnloadCommon();
	}

	IEnumerator Initialize()
    {
        while (!isUILoaded)
        {
            yield return null;
        }

		// MoveBack is passed as the failure action, so a failed restore or balance query leaves
		// the shop once the error dialog is closed.
		StartCoroutine(UpdateProductAndBalance(MoveBack));
	}

	public bool isDataLoaded()
	{
		return isBalanceLoaded && isProductListLoaded && isRestoreOrderEnd;
	}

	/// <summary>
	/// Creates the layer and list view on first call only. If the list length differs from
	/// savelistNum, the saved scroll is dropped; for example, 8 saved against 7 now starts the list
	/// at the top. The selection wrapper turns input off before calling onSelectItem.
	/// </summary>
	public void ShowHcDialog(Action<int> onSelectItem)
	{
		if (uiIsDialog == null)
        {
			MagicViewManager.Instance.CreateLayerInfo(viewObjectTag, uiLayer);

			// らら石ショップ(所持しているらら石、購入アイテム一覧)
			uiIsDialog = MagicViewManager.Instance.AddView<UIIsDialog>(viewObjectTag);
        }

        if (savelistNum != itemDataList.Count)
        {
            saveScrollPostion = Vector3.zero;
            saveScrollClipOffset = Vector2.zero;
        }

        uiIsDialog.Initialize(
            posessedHc,
            isTradeShop,
            itemDataList,
			eventList.Add<int>((int x) => {eventList.isEventEnable = false;onSelectItem(x);}),
			eventList.Add(OnTapUpdateBalance),
            eventList.Add(OnTapNotation),
            eventList.Add(OnTapRule),
            eventList.Add(OnTapReturn),
            MoveBack,
            saveScrollPostion,
            saveScrollClipOffset
        );

        // Saved values are cleared after one use so the next open starts at the top unless the
        // child saves again.
        saveScrollPostion = Vector3.zero;
        saveScrollClipOffset = Vector2.zero;
        savelistNum = 0;

        // The trade shop title is read back from the view after Initialize; the child uses it in
        // its warning text.
        tradeShopTitleText = uiIsDialog.getTradeShopTitleText();


    }

    void OnTapUpdateBalance()
    {
        eventList.isEventEnable = false;
        // Input stays off until the result view's close callback turns it back on.
        StartCoroutine(ConfirmUpdateBalance());
    }

    /// <summary>
    /// Runs a restore and then a balance query one after the other, each waited on through
    /// canProcessNext, and shows the combined outcome. A restore error code other than 17000 sets
    /// Error. A balance failure waits for its error dialog and then sets Error, even if the restore
    /// succeeded.
    /// </summary>
    IEnumerator ConfirmUpdateBalance()
    {
        ShowLoadingIcon();

        ConfirmTransactionResult updateResult = ConfirmTransactionResult.Waiting;

        bool canProcessNext = false;
        QuaviNex.Payment.restoreOrder(() =>
        {
            updateResult = ConfirmTransactionResult.Succeeded;
            canProcessNext = true;
        },
        (code, error) =>
        {
            if (code == 17000) {
                updateResult = ConfirmTransactionResult.Succeeded;
            }
            else if (code == 17214) {
                updateResult = ConfirmTransactionResult.Error;
            } else {
                updateResult = ConfirmTransactionResult.Error;
            }
			canProcessNext = true;
        });

        while (!canProcessNext)
            yield return null;
        // The flag is reset because the balance wait below reuses it.
        canProcessNext = false;

		QuaviNex.Payment.queryBalance(
			(QuaviNex.Balance balance) =>
			{
				Magic.PaymentBalanceGem data = HcWallet.Instance.Get();
				data.chargeGem = balance.getCharge();
				data.freeGem = balance.getFree();
				data.totalGem = balance.getTotal();
				HcWallet.Instance.Set(data);
				canProcessNext = true;
			},
			(int code, string msg) =>
			{
				// canProcessNext is only set after the user closes the error dialog, so the
				// coroutine waits on that dialog; the result then reports the error.
				updateResult = ConfirmTransactionResult.Error;
				MagicViewManager.Instance.dialogManager.ShowError
					("エラー",
						string.Format("らら石残高の取得に失敗しました。({0})", code),
					() => { canProcessNext = true; });
			}, -1);

        while (!canProcessNext)
            yield return null;

        if (uiHcUpdateResult == null)
        {
            // 更新結果表示
            uiHcUpdateResult = MagicViewManager.Instance.AddView<UIHcUpdateResult>(viewObjectTag);
        }
        // The enum is passed as int: Waiting is -1, Error 0, Failed 1, Succeeded 2. Closing
        // removes the view, pushes posessedHc to the list and turns input back on.
        uiHcUpdateResult.Initialize((int)updateResult, posessedHc,
            () => 
            {
                uiHcUpdateResult.Remove();
                uiHcUpdateResult = null;
                uiIsDialog.SetMyHc(posessedHc);
                eventList.isEventEnable=true;
            });

        // The icon is hidden as soon as the result view is shown, not when it is closed.
        HideLoadingIcon();
    }

    void OnTapNotation()
    {
        eventList.isEventEnable = false;

        /* らら石の注意文 */
        ShowNotationDialog(()=>{eventList.isEventEnable = true;});
    }

    void OnTapRule()
    {
        eventList.isEventEnable = false;

        /* らら石利用規約 */
        ShowRuleDialog(()=>{eventList.isEventEnable = true;});
    }

    void OnTapReturn()
    {
        eventList.isEventEnable = false;

        // ショップ画面
        uiIsDialog.Hide();
    }

    /// <summary>
    /// Removes the list view and then every item-level dialog; each field is set to null so the
    /// next show creates a new view.
    /// </summary>
    public void DisposeUI()
    {
        if (uiIsDialog != null)
        {
            uiIsDialog.Remove();
            uiIsDialog = null;
        }

        DisposeUIIsDialogItem();
    }

    public void DisposeUIIsDialogItem()
    {
        if (uiIsDialogItem != null)
        {
            uiIsDialogItem.Remove();
            uiIsDialogItem = null;
        }

        if (uiHcDialogItemPac != null)
        {
            uiHcDialogItemPac.Remove();
            uiHcDialogItemPac = null;
        }

        if (uiHcConfirm != null)
        {
            uiHcConfirm.Remove();
            uiHcConfirm = null;
        }
    }

    /// <summary>
    /// Reads totalGem from the wallet on every access, so it follows the latest Set.
    /// </summary>
    public int posessedHc
    {
        get
        {
			Magic.PaymentBalanceGem data = HcWallet.Instance.Get();
			return data.totalGem;
        }
    }

    public void MoveBack()
    {
        Transition(returnStateLink);
    }

    public bool isShowingLoadingIcon { get; private set; }

    public void ShowLoadingIcon()
    {
        // The flag makes repeated calls start the icon and disable header and footer actions only
        // once; HideLoadingIcon undoes both only when the flag is set.
        if (!isShowingLoadingIcon)
        {

            if( MagicViewManager.Instance.headerFooterManager != null )
            {
                MagicViewManager.Instance.headerFooterManager.DisableActions();
            }

			// Call MagicLoading
			if (MagicViewManager.Instance.loadingManager != null)
			{
				MagicViewManager.Instance.loadingManager.StartIconLoadingCenterBottom(LoadingIconTag);
			}


            isShowingLoadingIcon = true;
        }
    }

    public void HideLoadingIcon()
    {
        if (isShowingLoadingIcon)
        {

            if( MagicViewManager.Instance.headerFooterManager != null )
            {
                MagicViewManager.Instance.headerFooterManager.EnableActions();
            }

			// Call MagicLoading
			if (MagicViewManager.Instance.loadingManager != null)
			{
				MagicViewManager.Instance.loadingManager.EndIconLoadingCenterBottom(LoadingIconTag);
			}


			isShowingLoadingIcon = false;
        }
    }

    /// <summary>
    /// Picks the largest non-zero unit of the time left. A past limit gives 終了; 2 days 5 hours
    /// gives あと2日; 0 days 3 hours gives あと3時間; 45 seconds gives まもなく終了.
    /// </summary>
    public string GetLimitString(System.DateTime limit)
    {
        System.DateTime now = Magic.Time.GetCurrentTime();

        if (limit.CompareTo(now) < 0)
        {
            return "終了";
        }

        TimeSpan span = limit - now;

        if (span.Days > 0)
        {
            return string.Format("あと{0}日", System.Math.Max(0, span.Days));
        }

        if (span.Hours > 0)
        {
            return string.Format("あと{0}時間", System.Math.Max(0, span.Hours));
        }

        if (span.Minutes > 0)
        {
            return string.Format("あと{0}分", System.Math.Max(0, span.Minutes));
        }

        // ここまでくるとminutesが0
        return "まもなく終了";
    }

	public bool CanBuySelectedItem
	{
		get
		{
			return true;
		}
	}

    public bool IsSelectedItemExpired
    {
        get
        {
            return false;
        }
    }

	public void ShowNotationDialog(Action onCloseDialog = null)
	{
		ShowWebViewDialog("特定商取引法/資金決済法に基づく表示",
			"http://obtebex.net/aos/raramagi_google.html", onCloseDialog);
	}

	public void ShowRuleDialog(Action onCloseDialog = null)
	{
		ShowWebViewDialog("らら石利用規約",
			"http://obtebex.net/gem/raramagi_google.html", onCloseDialog);
	}

	/// <summary>
	/// The page address is built from the information id and the app version identifier.
	/// </summary>
	public void ShowInformationDialog(int informationId, Action onCloseDialog = null)
	{
		ShowWebViewDialog("お知らせ",
			Magic.GlobalDefine.CreateConnectionApiUrl(string.Format("/web/information/detail?masterInformationId={0}&appVersion={1}", informationId, Magic.Version.identifier)),
			onCloseDialog);
	}

	void ShowWebViewDialog(string title, string url, Action onCloseDialog = null)
	{
		// A new web view is made on every call and stored in uiDialogWebView; closing it removes
		// the view before running the caller's callback.
		uiDialogWebView = MagicViewManager.Instance.AddView<UIDialogWebView>(viewObjectTag);
		uiDialogWebView.Initialize(
			title: title, 
			isFullScreen: true, 
			onPageStarted:null, 
			onCloseDialog: () => {
				if (uiDialogWebView != null) {
					uiDialogWebView.Remove();
					uiDialogWebView = null;
				}

				if (onCloseDialog != null) {
					onCloseDialog();
				}
			},
			url: url,
			postData: null);

		uiDialogWebView.StartAnimation();
	}

	/// <summary>
	/// Start updating balance. Before each transaction call this method.
	/// </summary>
	/// <returns>The balance.</returns>
	public IEnumerator UpdateProductAndBalance(Action onFailed = null)
	{
		// All flags are cleared first so isDataLoaded stays false until this run finishes.
		isRestoreOrderEnd = false;
		isBalanceLoaded = false;
		isProductListLoaded = false;
		isRestoreOrderFailed = false;
		StartCoroutine(UpdateRestoreOrder(onFailed));

		while (!isRestoreOrderEnd)
			yield return null;

		// A failed restore has left the shop through onFailed.
		if (isRestoreOrderFailed)
			yield break;

		// Balance and list run at the same time; isDataLoaded waits for both.
		StartCoroutine(UpdateBalance(onFailed));
		StartCoroutine(UpdateProductList(onFailed));

		while (!isDataLoaded())
			yield return null;
	}
	

	/// <summary>
	/// Code 17000 counts as success; any other code shows an error. Closing that error sets the
	/// failed flag before the end flag, so UpdateProductAndBalance sees the failure as soon as it
	/// stops waiting, and then onFailed runs.
	/// </summary>
	IEnumerator UpdateRestoreOrder(Action onFailed)
	{
		QuaviNex.Payment.restoreOrder(() =>
		{
			isRestoreOrderEnd = true;
		},
		(code, error) =>
		{
			string errorMessage = string.Empty;

			if (code == 17000) {
				isRestoreOrderEnd = true;
			}
			else if (code == 17214) {
				errorMessage = string.Format("Google Playにログインしていません。({0})", code);
			} else {
				errorMessage =  string.Format("らら石残高の取得に失敗しました。({0})", code);
			}

			if(!isRestoreOrderEnd)
			{
				MagicViewManager.Instance.dialogManager.ShowError
					("エラー", errorMessage, () => {
						isRestoreOrderFailed = true;
						isRestoreOrderEnd = true;
						if(onFailed != null){
							onFailed();
						}
					});
			}
		});

		while (!isRestoreOrderEnd)
			yield return null;
	}

	/// <summary>
	/// Start updating balance. Before each transaction call this method.
	/// </summary>
	/// <returns>The balance.</returns>
	IEnumerator UpdateBalance(Action onFailed = null)
	{
		// On success the charge, free and total amounts are copied into the wallet, and the list
		// view is updated if it exists. On failure the flag is set only after the error dialog is
		// closed, and then onFailed runs.
		isBalanceLoaded = false;
		QuaviNex.Payment.queryBalance(
			(QuaviNex.Balance balance) =>
			{
				Magic.PaymentBalanceGem data = HcWallet.Instance.Get();
				data.chargeGem = balance.getCharge();
				data.freeGem = balance.getFree();
				data.totalGem = balance.getTotal();
				HcWallet.Instance.Set(data);

				if (uiIsDialog != null)
				{
					uiIsDialog.SetMyHc(balance.getTotal());
				}
				isBalanceLoaded = true;
			},
			(int code, string message) =>
			{
				MagicViewManager.Instance.dialogManager.ShowError
					("エラー", 
						string.Format("らら石残高の取得に失敗しました。({0})", code), () => {
						isBalanceLoaded = true;
						if(onFailed != null){
							onFailed();
						}
					});
			}, -1);

		while (!isBalanceLoaded)
			yield return null;
	}

	/// <summary>
	/// Start updating product list. Before each transaction call this method.
	/// </summary>
	/// <returns>The product list.</returns>
	public IEnumerator UpdateProductList(Action onFailed = null)
	{
		// Selection, list and trade flag are reset before the request, so readers see an empty
		// list until this finishes.
		selectedItemIndex = -1;
		isProductListLoaded = false;
		itemDataList.Clear();
		isTradeShop = false;

        // 交換所か
        int selectItemShopGroupId = 0;
        // The group id stays 0 unless the parent behaviour is a TradeShopState; isTradeShop is
        // true only for a non-zero group.
        if (parentBehaviour is TradeShopState)
        {
            TradeShopState x = (TradeShopState)parentBehaviour;
            selectItemShopGroupId = x.selectItemShopGroupId;

            isTradeShop = (selectItemShopGroupId != 0);
        }


		// The start request is run first; the user's shop records are read from MemoryDataStore
		// only after its callback fires.
		bool isRequestFinished = false;
        Magic.ConnectionTaskRunner.Run(
			new Magic.ItemShopStartTask(new Magic.ItemShopStartRequest(), () => { isRequestFinished = true; })
		);

		while (!isRequestFinished)
			yield return null;

		List<Magic.DataItemShop> dataItemShops = 
            new List<Magic.DataItemShop>(
                SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataItemShop[]>());

		foreach(var item in LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.ItemShop.param)
		{
            // Only master rows in the selected shop group are listed.
            if (item.itemShopGroupId != selectItemShopGroupId)
            {
                continue;
            }

			Magic.DataItemShop dataItemShop = dataItemShops.Find(x => x.masterItemShopId == item.masterItemShopId);

			// A limited row is skipped when the user has no record for it or the record's
			// limitCount is 0; for example, limit 3 with limitCount 0 is hidden.
			if (item.limit > 0)
			{
				// A flag whether skipping this item or not.
				bool isSkipped = true;
				if (dataItemShop != null)
				{
					isSkipped = (dataItemShop.limitCount == 0);
				}

				if (isSkipped)
				{
					// Limit is exceeded so skip this item.
					continue;
				}
			}

			System.DateTime now = Magic.Time.GetCurrentTime();
			// A row with schedule id 0 is always listed; any other row is listed only while the
			// current time is inside its schedule.
			if (item.masterScheduleId == 0 ||
				ScheduleUtility.IsTimeInSchedule(now, LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[item.masterScheduleId])
			)
			{
				UIIsDialog.Item uiIsDialogItem = new UIIsDialog.Item();

				// カー券（or らら石）かチケットか
				uiIsDialogItem.itemId = item.assetId;

				// 名前
				uiIsDialogItem.textName = item.itemtext;

				// 獲得数量
				uiIsDialogItem.textGain = item.infotext;

				// 価格
				uiIsDialogItem.textPrice = item.pricetext;

				uiIsDialogItem.sortOrder = item.sort;

                // 交換所で使用するアイテムのイメージ
				uiIsDialogItem.isUseItemHC = item.currencyItemId == masterItemId;

				// Currency name and asset are filled only when the currency id is in the master
				// item table; otherwise useItemHasCount keeps its default.
				if( LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterItem.ContainsKey(item.currencyItemId) )
				{
					MasterItem.Param useItem = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterItem[item.currencyItemId];
					uiIsDialogItem.useItemAssetId = useItem.assetId;
					uiIsDialogItem.useItemName = useItem.itemName;

					// らら石以外だったら金額を表示
					if( item.currencyItemId != masterItemId )
                    {
						// Currency 5000 takes its count from dataUserGame.riff; any other currency
						// is looked up in the item list by masterItemId.
						if( item.currencyItemId == 5000 )
						{
							// リフ所有数
							Magic.DataUserGame dataUserGame = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataUserGame>();
							if( dataUserGame != null )
							{
								uiIsDialogItem.useItemHasCount = dataUserGame.riff;
							}
						}else{
							List<Magic.DataItem> dataItems = 
								new List<Magic.DataItem>(SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataItem[]>("GameRootDataItemList")) ;
							if( dataItems != null )
							{
								Magic.DataItem hasCountData = dataItems.Find(x=>x.masterItemId == item.currencyItemId);
								if( hasCountData != null )
								{
									uiIsDialogItem.useItemHasCount = hasCountData.num;
								}
							}
						}



						// 所有数の変更
						if( uiIsDialogItem.useItemHasCount >= item.price )
                        {
							// The price text shows the price with the held count in brackets. When
							// the player holds too little, the price is wrapped in colour markup,
							// for example [c][ea4113]50[/c] (20) for a price of 50 with 20 held.
							uiIsDialogItem.textPrice = string.Format("{0} ({1})",item.price,uiIsDialogItem.useItemHasCount);
                        }else{
							uiIsDialogItem.textPrice = string.Format("[c][ea4113]{0}[/c] ({1})",item.price,uiIsDialogItem.useItemHasCount);
                        }
                    }
				}

                // 交換回数表示
				if (dataItemShop != null)
				{
					if (item.limit > 0)
                    {
                        // The remaining-purchases tag appears only for limited rows that have a
                        // user record.
                        uiIsDialogItem.textTag = string.Format("残り{0}回", dataItemShop.limitCount);
                        uiIsDialogItem.tagNum = 1;
                    }
				}

                // 残り時間表示
                uiIsDialogItem.textLimit = string.Empty;
                uiIsDialogItem.masterItemShopId = item.masterItemShopId;

				if (item.masterScheduleId != 0) {
					MasterSchedule.Param schedule = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[item.masterScheduleId];
					// A multiple schedule is resolved to the one active now, which can be null; in
					// that case no limit text is shown.
					if (ScheduleUtility.isMultipleSchedule(schedule)) {
						schedule = ScheduleUtility.GetActiveMultipleSchedule(now, schedule.multipleScheduleIds);
					}

					if (schedule != null)
                    {

						System.DateTime? limit = ScheduleUtility.getLimitTimeStamp(now, schedule);


						// The limit text stays empty when no end timestamp is returned.
						if (limit != null) {
							uiIsDialogItem.textLimit = GetLimitString(limit.Value);
						}
					}
				}
                itemDataList.Add(uiIsDialogItem);
			}
		}

        // 簡易ソート
        for (int i = 0; i < itemDataList.Count; i++)
        {
            for (int j = i + 1; j < itemDataList.Count; j++)
            {
                // Swap sort by sortOrder, highest first; for example, orders 1, 3, 2 end as 3, 2,
                // 1.
                if (itemDataList[i].sortOrder < itemDataList[j].sortOrder)
                {
                    UIIsDialog.Item item = itemDataList[i];
                    itemDataList[i] = itemDataList[j];
                    itemDataList[j] = item;
                }
            }
        }



        // Set only after sorting, so the child never reads a half-built or unsorted list through
        // isDataLoaded.
        isProductListLoaded = true;

		while (!isProductListLoaded)
			yield return null;
	}

    /// <summary>
    /// Result codes for UIHcUpdateResult; Waiting is the value before any callback has answered.
    /// </summary>
    enum ConfirmTransactionResult
    {
        Waiting = -1,
        Error,
        Failed,
        Succeeded
    }

	public enum TagColor
	{
		Normal,
		Red,
		Orange
	}
}
