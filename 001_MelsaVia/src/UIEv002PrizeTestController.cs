/*
 * Test harness that feeds Inspector-set lists into the prize screen. Start initializes it, shows
 * the achievement rank list and starts the intro animation. The menu callback shows what a real
 * caller must do: pick the SetPrize method and list for the tapped tab. The other callbacks only
 * log.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEv002PrizeTestController : UITestControllerBase {
	[SerializeField] private UIEv002Prize view;
	[SerializeField] private List<UIEv002Prize.MenuInfo> menuInfoList;
	[SerializeField] private List<UIEv002Prize.PointInfo> pointInfoList;
	[SerializeField] private List<UIEv002Prize.PrizeRank> rankPtList;
	[SerializeField] private List<UIEv002Prize.PrizeInfo> prizeCommonList;
	[SerializeField] private List<UIEv002Prize.PrizeInfo> prizeUncommonList;
	[SerializeField] private List<UIEv002Prize.PrizeInfo> prizeRareList;
	[SerializeField] private bool isCalculating;

	private void Start() {
		// Passes the optional info callback too, so detail buttons log their objectId.
		view.Initialize(menuInfoList, pointInfoList, TestBtnMenu, TestBtnRanking, TestBtnReturn, TestBtnInfo, isCalculating);
		view.SetPrizeAchievement(rankPtList);
		view.StartAnimation();
	}

	private void TestBtnRanking() {
		Debug.Log("「ランキング」ボタンが押下されました");
	}

	/// <summary>
	/// Calling a SetPrize method here is what reselects the tabs. Without it, the tab disabled by
	/// OnBtnMenu would stay disabled, as it does in the default branch.
	/// </summary>
	private void TestBtnMenu(UIEv002Prize.MenuSelect menuSelect) {
		switch (menuSelect) {
			case UIEv002Prize.MenuSelect.Achievement:
				Debug.Log("「累計pt」ボタンが押下されました");
				view.SetPrizeAchievement(rankPtList);
				break;
			case UIEv002Prize.MenuSelect.Common:
				Debug.Log("「大型ノイズ撃破数」ボタンが押下されました");
				view.SetPrizeCommon(prizeCommonList);
				break;
			case UIEv002Prize.MenuSelect.Uncommon:
				Debug.Log("「大型強ノイズ撃破数」ボタンが押下されました");
				view.SetPrizeUncommon(prizeUncommonList);
				break;
			case UIEv002Prize.MenuSelect.Rare:
				Debug.Log("「レアノイズ撃破数」ボタンが押下されました");
				view.SetPrizeRare(prizeRareList);
				break;
			default:
				break;
		}
	}

	private void TestBtnReturn() {
		Debug.Log("「もどる」ボタンが押下されました");
	}

	private void TestBtnInfo(int objectId) {
		Debug.Log("objectId = " + objectId + " の「詳細」ボタンが押下されました");
	}
}
