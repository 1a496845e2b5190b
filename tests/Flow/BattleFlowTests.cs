/*
 * Runs single battle flow states in small scenes and steps frames by hand. The finish state is
 * timed frame by frame, with its view, the HUD and the talk lock checked while it holds. The lose
 * check picks a link by comparing the gem total with a master config value. The blackout state is
 * followed through view loading, fade and removal, the start error shows a dialog and ends the
 * inner flow once it is closed, and the event result check routes by the battle result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Flow
{
	public class BattleFlowTests : FlowTest
	{
		[Fact]
		public void FinishShowsItsViewHoldsTheLocksAndStopsThePlayerFor2Point2Seconds()
		{
			Load($$"""
				[ {{ViewRoot}},
				  { "name": "BattleMain", "components": [ { "type": "BattleMain", "fields": { "popup": { "layerName": "popup" } } } ] },
				  { "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [ { "name": "Game", "behaviours": [ "/Flow/Game" ] } ] } } ],
				    "children": [ { "name": "Game", "components": [ { "type": "BattleGameState" } ], "children": [
				      { "name": "GameFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [
				          { "name": "Finish", "behaviours": [ "/Flow/Game/GameFlow/Finish" ] }, { "name": "Result" } ] } } ],
				        "children": [ { "name": "Finish", "components": [ { "type": "BattleGameFinishState", "fields": { "nextState": "Result" } } ] } ] } ] } ] } ]
				""");
			BattleMain main = BattleMain.Instance;
			int frames = 0, stops = 0;
			// The frames == 0 test lets the first step run before the state is checked. The loop
			// stops after the step in which GameFlow leaves Finish, so that step is counted, and
			// the 100-frame cap bounds it.
			while (frames < 100 && (frames == 0 || StateOf("GameFlow") == "Finish"))
			{
				// jumpSpeed is reset to 1 before every step, so a 0 after the step means that step
				// zeroed it.
				main.player.jumpSpeed = 1f;
				Host.Step();
				frames++;
				if (main.player.jumpSpeed == 0f) stops++;
				if (frames == 1)
				{
					Assert.NotNull(GameObject.Find("popup").GetComponentInChildren<UIBattleFinish>());
					Assert.False(main.hudInput.isHudVisible);
					Assert.True(TalkSessionManager.Instance.isTalkSessionLocked);
				}
			}

			// Begun in frame 1, left 2.2 s (66 frames) later.
			Assert.Equal(67, frames);
			Assert.Equal(22, stops);
			Assert.Equal("Result", StateOf("GameFlow"));
			// Leaving Finish removes the finish view from the popup layer, shows the HUD again and
			// releases the talk lock.
			Assert.Equal(0, GameObject.Find("popup").transform.childCount);
			Assert.True(main.hudInput.isHudVisible);
			Assert.False(TalkSessionManager.Instance.isTalkSessionLocked);
		}

		[Theory]
		[InlineData(10, "UseGem")]
		[InlineData(9, "NoGem")]
		public void LoseCheckHasGemTakesTheLinkForTheGemCount(int totalGem, string next)
		{
			// continueBattleGem is stored as the string "10". A totalGem of exactly 10 is enough
			// to take the UseGem link, and 9 is not.
			WriteResource("master/MasterCommonConfig.json", """[ { "masterCommonConfigId": 1, "configKey": "continueBattleGem", "configValue": "10" } ]""");
			Load($$"""
				[ { "name": "BattleMain", "components": [ { "type": "BattleMain", "fields": { "totalGem": {{totalGem}} } } ] },
				  { "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [
				      { "name": "CheckHasGem", "behaviours": [ "/Flow/Check" ] }, { "name": "UseGem" }, { "name": "NoGem" } ] } } ],
				    "children": [ { "name": "Check", "components": [ { "type": "BattleGameLoseCheckHasGem",
				      "fields": { "noGemStateLink": "NoGem", "useGemStateLink": "UseGem" } } ] } ] } ]
				""");
			Host.Step();

			Assert.Equal(next, StateOf("Flow"));
		}

		[Fact]
		public void LoseBlackoutFadesInOnceItsCommonViewsLoadThenMovesOn()
		{
			Load($$"""
				[ {{ViewRoot}},
				  { "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [
				      { "name": "Blackout", "behaviours": [ "/Flow/Blackout" ] }, { "name": "Next" } ] } } ],
				    "children": [ { "name": "Blackout", "components": [ { "type": "BattleGameLoseBlackoutState",
				      "fields": { "_nextState": "Next", "showTips": true } } ] } ] } ]
				""");
			// After one frame the views are still loading: one loading icon shows and Main does
			// not exist yet.
			Host.Step();
			Assert.Single(MagicViewManager.Instance.loadingManager.icons);
			Assert.Null(GameObject.Find("Main"));

			Host.Step();
			Assert.Empty(MagicViewManager.Instance.loadingManager.icons);
			// The black cover starts fully transparent, and the dialog shown with it has a
			// TweenAlpha.
			UIWidget black = GameObject.Find("Main").GetComponentInChildren<UIBlack>().transform.Find("black").GetComponent<UIWidget>();
			Assert.Equal(0f, black.alpha);
			Assert.NotNull(GameObject.Find("Main").GetComponentInChildren<UIDialog>().GetComponent<TweenAlpha>());

			// The cover reaches alpha 1 within 20 frames while the flow stays in Blackout. Within
			// 16 more frames the flow moves to Next with the dialog gone, and the black cover is
			// removed within 7 frames after that.
			Assert.True(Host.RunUntil(() => black.alpha == 1f, 20));
			Assert.Equal("Blackout", StateOf("Flow"));
			Assert.True(Host.RunUntil(() => StateOf("Flow") == "Next", 16));
			Assert.Null(GameObject.Find("Main").GetComponentInChildren<UIDialog>());
			Assert.NotNull(GameObject.Find("Main").GetComponentInChildren<UIBlack>());
			Host.Run(7);
			Assert.Null(GameObject.Find("Main").GetComponentInChildren<UIBlack>());
		}

		[Fact]
		public void StartErrorShowsTheDialogForItsCodeAndGoesOnWhenClosed()
		{
			Load($$"""
				[ {{ViewRoot}},
				  { "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [ { "name": "Select", "behaviours": [ "/Flow/Select" ] } ] } } ],
				    "children": [ { "name": "Select", "components": [ { "type": "BattleSelectState" } ], "children": [
				      { "name": "SelectFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [
				          { "name": "Game", "behaviours": [ "/Flow/Select/SelectFlow/Game" ] }, { "name": "Next" } ] } } ],
				        "children": [ { "name": "Game", "components": [ { "type": "BattleSelectBattleGameState", "fields": { "nextState": "Next", "startBattleError": 1 } } ],
				          "children": [ { "name": "GameFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [
				              { "name": "Error", "behaviours": [ "/Flow/Select/SelectFlow/Game/GameFlow/Error" ] } ] } } ],
				            "children": [ { "name": "Error", "components": [ { "type": "BattleSelectBattleGameErrorState", "fields": { "dialogString": [
				              { "title": "エラー", "note": "0" }, { "title": "バトル開始エラー", "note": "パーティを確認してください" } ] } } ] } ] } ] } ] } ] } ] } ]
				""");
			// startBattleError 1 makes the game state enter its Error child, which shows
			// dialogString entry 1.
			Host.Step();
			Assert.Equal("Error", StateOf("GameFlow"));
			Assert.True(MagicViewManager.Instance.dialogManager.IsDialogShown());
			var screen = UILabel.ScreenLines();
			Assert.Contains(screen, line => line.EndsWith("/textTitle: バトル開始エラー"));
			Assert.Contains(screen, line => line.EndsWith("/textMessage: パーティを確認してください"));

			// Closing the dialog does not move SelectFlow at once. The next step takes it to Next
			// and stops GameFlow, whose StateOf is then null.
			GameObject.Find("btnOk").SendMessage("OnClick");
			Assert.False(MagicViewManager.Instance.dialogManager.IsDialogShown());
			Assert.Equal("Game", StateOf("SelectFlow"));
			Host.Step();

			Assert.Equal("Next", StateOf("SelectFlow"));
			Assert.Null(StateOf("GameFlow"));
		}

		/// <summary>
		/// Only an uncontinued win routes by event type. A continue count of 1 or a LOSE result
		/// takes otherLink even for Raid or Ranking, as does event type 0.
		/// </summary>
		[Theory]
		[InlineData(0, "WIN", "\"Ranking\"", "Ranking")]
		[InlineData(0, "WIN", "\"Raid\"", "Raid")]
		[InlineData(0, "WIN", "0", "Other")]
		[InlineData(1, "WIN", "\"Raid\"", "Other")]
		[InlineData(0, "LOSE", "\"Ranking\"", "Other")]
		public void EventResultCheckRoutesByEventTypeAndSkipsContinuedOrLostBattles(int continueCount, string resultType, string eventType, string next)
		{
			// eventType is pasted into the JSON unquoted, so the quoted names in the data become
			// JSON strings and 0 becomes a number.
			Load($$"""
				[ { "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [ { "name": "Game", "behaviours": [ "/Flow/Game" ] } ] } } ],
				    "children": [ { "name": "Game", "components": [ { "type": "BattleSelectBattleGameState", "fields": { "battleResult":
				        { "continueCount": {{continueCount}}, "resultType": "{{resultType}}", "eventType": {{eventType}} } } } ],
				      "children": [ { "name": "GameFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [
				          { "name": "Check", "behaviours": [ "/Flow/Game/GameFlow/Check" ] }, { "name": "Ranking" }, { "name": "Raid" }, { "name": "Other" } ] } } ],
				        "children": [ { "name": "Check", "components": [ { "type": "BattleSelectBattleGameEventResultCheckState",
				          "fields": { "rankingLink": "Ranking", "raidLink": "Raid", "otherLink": "Other" } } ] } ] } ] } ] } ]
				""");
			Host.Step();

			Assert.Equal(next, StateOf("GameFlow"));
		}
	}
}
