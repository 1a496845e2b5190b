/*
 * Runs the trade shop list screen as a child state of TradeShopState, reached through parent. On
 * state begin a coroutine waits for the parent's UI to load, then builds the shop entries from the
 * master item shop list, keeping only entries whose schedule is active now, and sorts them by
 * descending sort value. With no entries it shows a warning dialog that moves back; otherwise it
 * creates the list view and wires its button callbacks. Button handlers set the parent's selection
 * ids and a return flag, then hide the view. The hide callback uses that flag to pick the next
 * transition.
 */
using System.Collections;
using System.Collections.Generic;
using Arbor;

[AddBehaviourMenu("Magic/TradeShop/TradeShopListState")]
public class TradeShopListState : GenericMagicStateBehaviour<TradeShopState>
{
	public StateLink nextStateLink;

	private UITradeShopList uiTradeShopList;
	private bool isActionReturn;
	/// <summary>
	/// Cleared at the start of each Initialize; OnStateEnd sets it to null, so Initialize recreates
	/// it on re-entry.
	/// </summary>
	private List<UITradeShopList.TradeShopData> uiTradeShopDataList = new List<UITradeShopList.TradeShopData>();
	
	public override void OnStateBegin()
	{
		StartCoroutine(Initialize());
		
		base.OnStateBegin();
	}
	
	public override void OnStateEnd()
	{
		base.OnStateEnd();
		
		if (uiTradeShopList != null) {
			uiTradeShopList.Remove();
			uiTradeShopList = null;
		}
		
		if (uiTradeShopDataList != null) {
			uiTradeShopDataList = null;
		}

		MagicViewManager.Instance.headerFooterManager.hideAll();
	}
	
	IEnumerator Initialize()
	{
		// Events stay disabled until the list view is ready at the end of Initialize.
		parent.setIsEventEnable (false);

		while( !parent.isUILoaded ) yield return null;

		if (uiTradeShopDataList == null) {
			uiTradeShopDataList = new List<UITradeShopList.TradeShopData>();
		}

		uiTradeShopDataList.Clear ();
		parent.selectMasterItemShopListId = 0;
		parent.selectItemShopGroupId = 0;
		isActionReturn = false;

		parent.ShowLoadingIcon ();

		foreach (var param in LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.ItemShopList.param) {

			MasterItemShopList.Param includeParam = null;
		
			int scheduleId = param.masterScheduleId;
			// A schedule id of zero or less means the entry has no schedule and is always
			// included.
			if (scheduleId > 0) {
				MasterSchedule.Param scheduleParam = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[scheduleId];

				// 現在時刻がスケジュールの範囲内にいる
				if (ScheduleUtility.IsTimeInSchedule (Magic.Time.GetCurrentTime (), scheduleParam)) {

					// A multiple schedule also needs one active sub-schedule at the current time.
					if (ScheduleUtility.isMultipleSchedule (scheduleParam)) { // 複数スケジュールの場合

						if (ScheduleUtility.GetActiveMultipleSchedule (Magic.Time.GetCurrentTime (), scheduleParam.multipleScheduleIds) != null) 
						{
							includeParam = param;
						}
					} else {
						includeParam = param;
					}
				}
			} else {
				includeParam = param;
			}

			if (includeParam != null) {
				UITradeShopList.TradeShopData data = new UITradeShopList.TradeShopData ();
				data.listId  = includeParam.masterItemShopListId;
				data.bannerId  = includeParam.bannerAssetId;
				data.groupId = includeParam.itemShopGroupId;
				data.sort = includeParam.sort;
				data.useLimitTime = false;
				ScheduleUtility.LimitTime limitTime = GetBannerLimitTime(includeParam);
				// A banner gets a countdown only when the computed limit has a unit.
				if (limitTime.limitUnit != string.Empty) {
					data.useLimitTime = true;
					data.limitTimeNum = limitTime.limitNum;
					data.limitTimeUnit = limitTime.limitUnit;
				}
				uiTradeShopDataList.Add (data);
			}
		}
		
		// Swap sort into descending sort order. For sorts 1,3,2 the first pass gives 3,1,2 and the
		// second gives 3,2,1.
		for (int i = 0; i < uiTradeShopDataList.Count; ++i) {
			for (int j = i + 1; j < uiTradeShopDataList.Count; ++j) {
					if (uiTradeShopDataList [i].sort < uiTradeShopDataList [j].sort) {
							UITradeShopList.TradeShopData work = uiTradeShopDataList [i];
							uiTradeShopDataList [i] = uiTradeShopDataList [j];
							uiTradeShopDataList [j] = work;
					}
			}
		}
		parent.HideLoadingIcon ();

		if (uiTradeShopDataList.Count == 0) {
			MagicViewManager.Instance.dialogManager.ShowWarning("確認", "現在、交換所は\n利用できません。", false, eventList.Add(() => {
				if (parent != null) {
					parent.MoveBack ();
				}
			}), UIDialogClose.Se.None);
		} else {
			if (uiTradeShopList == null) {
				MagicViewManager.Instance.CreateLayerInfo (parent.viewObjectTag, parent.uiLayer, 0);
				uiTradeShopList = MagicViewManager.Instance.AddView<UITradeShopList>(parent.viewObjectTag);
			}

			parent.setIsEventEnable (true);
			// The button callbacks are wrapped through eventList.
			uiTradeShopList.Initialize (uiTradeShopDataList, eventList.Add<int,int>(OnBtnBanner), eventList.Add(OnBtnReturn), eventList.Add(OnHide));
		}
	}

	/// <summary>
	/// Returns the time left until the end of the entry's schedule, plus one second. With an end of
	/// 1000 and a current time of 940, it uses 61 seconds. Unscheduled entries, or a null end
	/// timestamp, use 0 seconds.
	/// </summary>
	public ScheduleUtility.LimitTime GetBannerLimitTime(MasterItemShopList.Param param)
	{
		ScheduleUtility.LimitTime result = new ScheduleUtility.LimitTime ();
		long now = Magic.Time.GetCurrentUnixTime();

		long? endTime;
		if (param.masterScheduleId > 0) {
			endTime = ScheduleUtility.getLimitTimeStamp (now, LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule [param.masterScheduleId]);
		} else {
			endTime = null;
		}

		if (endTime != null) {
			result = ScheduleUtility.createLimitTimeFromSeconds ((long)(endTime - now + 1));
		} else {
			result = ScheduleUtility.createLimitTimeFromSeconds (0);
		}

		return result;
	}

	/// <summary>
	/// Stores the chosen list and group on the parent for the following state to read. It clears
	/// the return flag so that OnHide takes nextStateLink.
	/// </summary>
	void OnBtnBanner(int listId, int groupId)
	{
		parent.selectMasterItemShopListId = listId;
		parent.selectItemShopGroupId = groupId;
		isActionReturn = false;
		uiTradeShopList.Hide();
	}

	void OnBtnReturn()
	{
		isActionReturn = true;
		uiTradeShopList.Hide ();
	}

	/// <summary>
	/// Called once the view finishes hiding. It goes to nextStateLink after a banner tap, or to the
	/// parent's return link after the return button.
	/// </summary>
	void OnHide()
	{
		if (isActionReturn == false) {
			Transition (nextStateLink);
		} else {
			parent.TransitionReturn ();
		}
	}

	/// <summary>
	/// Disables header/footer actions and event handling. ResumeUI re-enables them in reverse
	/// order.
	/// </summary>
	void SuspendUI()
	{
		if (MagicViewManager.Instance.headerFooterManager != null) {
			MagicViewManager.Instance.headerFooterManager.DisableActions();
		}
		eventList.isEventEnable = false;
	}
	
	void ResumeUI()
	{
		eventList.isEventEnable = true;
		if (MagicViewManager.Instance.headerFooterManager != null) {
			MagicViewManager.Instance.headerFooterManager.EnableActions();
		}
	}
}
