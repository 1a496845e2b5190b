/*
 * Parent state for the trade shop. It loads the common UI module on begin and unloads it on end.
 * It holds the shop selection that child states write and read. It also provides the view tag, UI
 * layer, return transition and a flag-guarded loading icon to those children.
 */
using UnityEngine;
using System;
using Arbor;

[AddBehaviourMenu("Magic/TradeShop/TradeShopState")]
public class TradeShopState : MagicStateBehaviour
{
	private const string ViewObjectTag = "LoadingManager";
	private const string LoadingIconTag = "TradeShopState";
	private const int HcShopLayer = 3600;

	[SerializeField]
	StateLink returnStateLink;

	/// <summary>
	/// Both ids are reset to 0 by the list state on each initialize and set when a banner is
	/// tapped.
	/// </summary>
	public int selectMasterItemShopListId;
	public int selectItemShopGroupId;

	public string viewObjectTag {
		get { return ViewObjectTag; }
	}

	public int uiLayer {
		get { return HcShopLayer; }
	}

	public void setIsEventEnable(bool enable)
	{
		eventList.isEventEnable = enable;
	}

	public DateTime currentTime {
		get { return Magic.Time.GetCurrentTime (); }
	}

	public override string[] uiList {
		get { return new string[] { "UITradeShopList" }; }
	}
	
	/// <summary>
	/// Child states poll this before building views.
	/// </summary>
	public bool isUILoaded {
		get { return module.isCommonLoaded; }
	}

	public override void OnStateBegin()
	{
		// The common load is started before the base begin; children wait on isUILoaded for it to
		// finish.
		module.LoadCommon (StateModule.IconLoadingLocation.RightBottom);
		
		base.OnStateBegin();
	}
	
	public override void OnStateEnd()
	{
		base.OnStateEnd();
		if (MagicViewManager.Instance != null && MagicViewManager.Instance.headerFooterManager != null) {
			MagicViewManager.Instance.headerFooterManager.hideAll ();
		}
		module.UnloadCommon();
	}

	/// <summary>
	/// TransitionReturn and MoveBack both follow returnStateLink.
	/// </summary>
	public void TransitionReturn()
	{
		Transition (returnStateLink);
	}

	public void MoveBack()
	{
		Transition(returnStateLink);
	}

	//
	// ローディングアイコン管理
	//
	public bool isShowingLoadingIcon {get;private set;}
	/// <summary>
	/// The flag makes repeated calls do nothing. While the icon shows, header/footer actions are
	/// disabled, and HideLoadingIcon re-enables them.
	/// </summary>
	public void ShowLoadingIcon()
	{
		if (!isShowingLoadingIcon) {
			if (MagicViewManager.Instance.headerFooterManager != null) {
				MagicViewManager.Instance.headerFooterManager.DisableActions();
			}
			if (MagicViewManager.Instance.loadingManager != null) {
				MagicViewManager.Instance.loadingManager.StartIconLoadingCenterBottom(LoadingIconTag);
			}
			isShowingLoadingIcon = true;
		}
	}
	
	public void HideLoadingIcon()
	{
		if (isShowingLoadingIcon) {
			if (MagicViewManager.Instance.headerFooterManager != null) {
				MagicViewManager.Instance.headerFooterManager.EnableActions();
			}
			if (MagicViewManager.Instance.loadingManager != null) {
				MagicViewManager.Instance.loadingManager.EndIconLoadingCenterBottom(LoadingIconTag);
			}
			isShowingLoadingIcon = false;
		}
	}
}
