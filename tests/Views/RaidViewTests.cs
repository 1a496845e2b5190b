/*
 * Builds each raid view from its prefab and a test controller or dummy whose fields are given as
 * JSON, then drives it by taps. The tests check labels, which objects are active, button state and
 * the log. Several views log only after their closing or end animations, so some taps run one
 * frame, check that the log is still empty, then settle.
 */
using NGUIComponents;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
	public class RaidViewTests : ViewTest
	{
		[Fact]
		public void UIEv002DialogHelpRequestReportsTheChosenButtonAfterClosing()
		{
			Open("""
				[ { "prefab": "UI_UIEv002DialogHelpRequest" },
				  { "name": "Controller", "components": [ { "type": "UIEv002DialogHelpRequestTestController", "fields": { "view": "UIEv002DialogHelpRequest", "hasFriend": true } } ] } ]
				""");
			// With hasFriend true, only the has-friend buttons show. Choice button 1 starts
			// disabled as the current selection.
			Assert.True(GameObject.Find("btnHasFriendVisible"));
			Assert.False(GameObject.Find("btnNoFriendVisible"));
			Assert.False(GameObject.Find("1").GetComponent<XIUIFrameButton>().IsEnabled);

			// Tapping choice 0 makes it the disabled, selected button. OK logs the button and then
			// the choice, but only after settling.
			Tap("0");
			Assert.False(GameObject.Find("0").GetComponent<XIUIFrameButton>().IsEnabled);
			Tap("btnOk", settle: false);
			Assert.Empty(log);
			Settle();
			Assert.Equal(new[] { "「OK」ボタンが押下されました", "◆選択 = 0" }, log);
		}

		[Fact]
		public void UIEv002PrizeShowsPointsAndRankBandsAndSwitchesMenus()
		{
			Open("""
				[ { "prefab": "UI_UIEv002Prize" },
				  { "name": "Controller", "components": [ { "type": "UIEv002PrizeTestController", "fields": { "view": "UIEv002Prize",
				    "menuInfoList": [ { "menuSelect": "Achievement" }, { "menuSelect": "Common" } ],
				    "pointInfoList": [ { "pointList": "Point", "count": 1200 }, { "pointList": "PointRank", "count": 0 }, { "pointList": "Common", "count": 5 } ],
				    "rankPtList": [ { "rankFirst": 1, "rankLast": 1, "rankInfoList": [ { "textItemName": "石" } ] },
				      { "rankFirst": 2, "rankLast": 10, "rankInfoList": [] }, { "rankFirst": 11, "rankLast": 0, "rankInfoList": [] } ],
				    "prizeCommonList": [ { "textItemName": "チケット", "flagInfo": true, "objectId": 42 } ] } } ] } ]
				""");
			var screen = Screen;
			// A count of 0 in PointRank shows "-- 位" instead of a rank.
			Assert.Contains("UIEv002Prize/rankPoint/point0: 1200 pt", screen);
			Assert.Contains("UIEv002Prize/rankOrder/point0: -- 位", screen);
			Assert.Contains("UIEv002Prize/points1/point0: 5", screen);
			Assert.Contains("UIEv002Prize/scrViewContainer/obj0/grid/prizeTemplete(Clone)/textTitle: 石", screen);
			// Rank bands print as "first位〜last位". A rankLast of 0 leaves the band open-ended, as
			// in "11位〜".
			Assert.Contains("UIEv002Prize/scrViewContainer/obj1/textRank: 2位〜10位", screen);
			Assert.Contains("UIEv002Prize/scrViewContainer/obj2/textRank: 11位〜", screen);

			// Switching to the second menu logs its name, and its list is rebuilt from
			// prizeCommonList. The info button then reports objectId 42.
			Tap("menu1");
			Tap("btnInfo");
			Assert.Equal(new[] { "「大型ノイズ撃破数」ボタンが押下されました", "objectId = 42 の「詳細」ボタンが押下されました" }, log);
			Assert.Contains("UIEv002Prize/scrViewContainer/obj0/textTitle: チケット", Screen);
		}

		[Fact]
		public void UIEv002RaidResultCountsUpAlongItsAnimationAndEndsOnATap()
		{
			// An extra button calls the controller's TestStart, because the result count-up starts
			// only on that call.
			Open("""
				[ { "prefab": "UI_UIEv002RaidResult" },
				  { "name": "btnTestStart", "components": [ { "type": "UIButton", "fields": { "onClick": [ { "target": "Controller", "method": "TestStart" } ] } } ] },
				  { "name": "Controller", "components": [ { "type": "UIEv002RaidResultTestController", "fields": { "view": "UIEv002RaidResult",
				    "damage": 12345, "score": 800, "clearScore": 300, "ptBonus": 50, "gainPoint": 1150, "totalPoint": 9000,
				    "numRankTotalPtFrom": 12, "numRankTotalPtTo": 5, "numBy": "By2" } } ] } ]
				""");
			// The whole-screen touch area appears only once the animation runs, and tapping it
			// ends the scene.
			Assert.False(GameObject.Find("wholeTouchArea"));
			Tap("btnTestStart");
			Settle();
			var screen = Screen;
			Assert.Contains("UIEv002RaidResult/textDamage: 12345", screen);
			Assert.Contains("UIEv002RaidResult/ptBonusVisible/textPtBonus: 50", screen);
			// No item points: their group hides the count.
			Assert.DoesNotContain(screen, l => l.Contains("textItemPoint"));
			Assert.Contains("UIEv002RaidResult/textRankTotalPt: 5", screen);
			// The rank moves from 12 to 5, so the rank-up label shows 12 − 5 = 7. The By2 value
			// prints as 2.
			Assert.Contains("UIEv002RaidResult/textRankUpTotalPt: 7", screen);
			Assert.Contains("UIEv002RaidResult/textNumBy: 2", screen);
			// After settling, the gauge sound is no longer playing, so the count-up is over.
			Assert.DoesNotContain(CriComponent.SoundManager.playing, sound => sound.cueName == "gauge01");

			Tap("wholeTouchArea");
			Assert.Equal(new[] { "シーン終了しました。" }, log);
		}

		[Fact]
		public void UIRaidBossCutInRunsInStayAndOutOnATapThenEnds()
		{
			// TestPlayPanel calls TestAnimationStart on Dammy, which then shows the cut-in on
			// UIRaidBossCutIn with type RARE and level 50.
			Open("""
				[ { "prefab": "UI_UIRaidBossCutIn" },
				  { "name": "TestPlayPanel", "components": [ { "type": "UIButton", "fields": { "onClick": [ { "target": "Dammy", "method": "TestAnimationStart" } ] } } ] },
				  { "name": "Dammy", "components": [ { "type": "UIRaidBossCutInDammy", "fields": { "objTestPlayPanel": "TestPlayPanel", "target": "UIRaidBossCutIn", "type": "RARE", "lv": 50 } } ] } ]
				""");
			Assert.False(GameObject.Find("UIRaidBossCutIn"));
			Tap("TestPlayPanel");
			Settle();
			Assert.Contains("UIRaidBossCutIn/labelBossLevel: 50", Screen);
			// The type RARE is expected to show boss2 and hide boss0; the touch prompt appears
			// once the intro has played.
			Assert.True(GameObject.Find("boss2"));
			Assert.False(GameObject.Find("boss0"));
			Assert.True(GameObject.Find("animTouchStart"));

			// One frame after the tap, only the start line is logged. The out animation must
			// finish before the end line appears, the cut-in is removed and TestPlayPanel returns.
			Tap("touchDisplay", settle: false);
			Assert.Single(log);
			Settle();
			Assert.Equal(new[] { "***** TestAnimationStart !!", "***** TestAnimationEnd !!" }, log);
			Assert.False(GameObject.Find("UIRaidBossCutIn"));
			Assert.True(GameObject.Find("TestPlayPanel"));
		}
	}
}
