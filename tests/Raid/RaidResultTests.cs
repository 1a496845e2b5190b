using System.Collections.Generic;
using System.Linq;
using Magic;
using UnityEngine;
using Xunit;

namespace Tests.Raid
{
	public class RaidResultTests : RaidTest
	{
		/// <summary>The texts of the labels under the view, each as "label: text".</summary>
		static string[] Texts(string view)
		{
			// LastIndexOf searches back from the ": ", so a slash inside the text itself is never
			// taken as the path break.
			return Screen.Where(l => l.Contains(view)).Select(l => l.Substring(l.LastIndexOf('/', l.IndexOf(": ")) + 1)).ToArray();
		}

		[Fact]
		public void Job4_the_result_counts_up_then_the_ranking_rewards_then_the_help_request_is_sent_and_the_state_moves_on()
		{
			RaidMasters();
			// The second range ends at 1000. That bound is what puts the earlier rank 1200 out of
			// display.
			Master("MasterEventRankingDisplayRange", "masterEventRankingDisplayRangeId masterWorldId menuType upperLimit lowerLimit", "1 3 1 1 100", "2 3 2 101 1000");
			Master("MasterEventEspecialDress", "masterEventEspecialDressId masterBattleId masterQuestId masterDressId valueType addValue0 addValue1 addValue2 addValue3 addValue4", "1 11 5 1 1 0 0 0 0 0");
			Master("MasterEventRankingReward", "masterEventRankingRewardId masterWorldId rewardType upperLimit lowerLimit rewardPoint masterEventRewardId1 masterEventRewardId2 masterEventRewardId3 masterEventRewardId4 masterEventRewardId5",
				"1 3 1 0 0 0 1 2 0 0 0");
			Master("MasterEventReward", "masterEventRewardId category masterDressId masterItemId masterLive2dId itemNum", "1 2 0 8000 0 2", "2 3 0 0 9 1");
			Master("MasterLive2d", "masterLive2dId masterCharacterId live2dType dressId label asset detail masterScheduleId", "9 1 0 0 \"水着\" \"\" \"\" 0");
			// The server holds the world's ranking reward 1, which is handed out when CheckReward
			// runs.
			StartRaidServer($$"""{"dataRaidBossStatusId":1,"masterWorldId":3,"userId":1,"entryType":1,"masterEventRaidEnemyId":7,"masterEventRaidId":1,"raidType":1,"lv":10,"nowHp":50,"maxHp":100,"ctime":{{At(-10)}}}""",
				""" "dataEventRankingRewardList":[{"masterWorldId":3,"masterEventRankingRewardId":1}], """);
			// What the battle's end stores for the result screen.
			Store.SetModel(new DataRaidBossEncount { dataRaidBossStatusId = 1, masterEventRaidId = 1, entryType = 1 });
			// Before the battle, only ranking type 4 had a rank. Type 1 appears only afterwards.
			Store.SetModel(new[] { new DataEventRankingScoreBefore { rankingType = 4, rank = 1200 } });
			Store.SetModel(new[] { new DataEventRankingScoreAfter { rankingType = 1, rank = 1 }, new DataEventRankingScoreAfter { rankingType = 4, rank = 900 } });
			Store.SetModel(new DataRaidScoreResult { attackVolume = 12345, getScore = 800, defeatedScore = 300, bonusScore = 50, gainScore = 1150, totalScore = 9000, lifeCountBonus = 2 });
			// The inner FSMs do not play on start; they run only as the chain of states reaches
			// them. After RaidResult the flow moves to the state named by nextLink.
			foreach (GameObject go in Prefab.Load("""
				[ { "name": "GameUIRoot", "components": [ { "type": "MagicViewManager" } ] },
				  { "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [ { "name": "QuestTop", "behaviours": [ "/Flow/QuestTop" ] } ] } } ],
				    "children": [ { "name": "QuestTop", "components": [ { "type": "BattleSelectQuestTopState", "fields": { "selectedMasterWorldId": 3 } } ], "children": [
				      { "name": "QuestFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [ { "name": "Select", "behaviours": [ "/Flow/QuestTop/QuestFlow/Select" ] } ] } } ],
				        "children": [ { "name": "Select", "components": [ { "type": "BattleSelectState" } ], "children": [
				          { "name": "SelectFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [ { "name": "Game", "behaviours": [ "/Flow/QuestTop/QuestFlow/Select/SelectFlow/Game" ] } ] } } ],
				            "children": [ { "name": "Game", "components": [ { "type": "BattleSelectBattleGameState", "fields": { "battleResult": { "resultType": "WIN", "eventType": "Raid", "dressAssetId": 30, "battleCharacterAssetId": 40, "battleId": 11 } } } ], "children": [
				              { "name": "GameFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [
				                  { "name": "RaidResult", "behaviours": [ "/Flow/QuestTop/QuestFlow/Select/SelectFlow/Game/GameFlow/RaidResult" ] }, { "name": "Next" } ] } } ],
				                "children": [ { "name": "RaidResult", "components": [ { "type": "BattleSelectBattleGameEventRaidResultStartState", "fields": { "nextLink": "Next" } } ] } ] } ] } ] } ] } ] } ] } ] } ]
				""")) Host.Activate(go);
			Host.Step();
			// The raid list receives the world's ranking rewards as it opens.
			GameObject.Find("QuestTop").GetComponent<BattleSelectQuestTopState>().CheckReward();
			// The result counts up over frames. The values are read only once the touch area is
			// there.
			Wait(() => GameObject.Find("wholeTouchArea") != null);
			string[] texts = Texts("UIEv002RaidResult(Clone)/");
			Assert.Superset(new[] { "textDamage: 12345", "textScore: 800", "textClearScore: 300", "textPtBonus: 50", "textGainPoint: 1150", "textTotalScore: 9000", "textNumBy: 2" }.ToHashSet(), texts.ToHashSet());
			// Rank 1200 was past the last shown rank (1000): the new rank 900 shows without a rise.
			Assert.Contains("textRankTotalPt: 900", texts);

			Tap("wholeTouchArea");
			texts = Texts("UIDialogReward(Clone)/");
			Assert.Superset(new[] { "itemName: ららライフ回復薬", "itemNum: 2", "itemName: 水着", "message: 撃破報酬をゲット！\nギフトボックスを確認して下さい。" }.ToHashSet(), texts.ToHashSet());

			Tap("btnOk");
			Assert.Null(GameObject.Find("UIDialogReward(Clone)"));
			Tap("0");
			Tap("btnOk");
			Wait(() => MagicViewManager.Instance.dialogManager.IsDialogShown());
			Assert.Contains(Screen, l => l.EndsWith("textMessage: 救援要請を出しました。"));
			// Exactly one help request reaches the server.
			Assert.Equal(0L, ((Dictionary<string, object>)((List<object>)server.player["helpRequests"]).Single())["helpRequestType"]);
			// The flow stays in RaidResult until the notice that follows the request is dismissed.
			Assert.Equal("RaidResult", StateOf("GameFlow"));

			// The faded help dialog takes no more taps: this one reaches the notice.
			Tap("btnOk");
			// The extra tap sent no second request.
			Assert.Single((List<object>)server.player["helpRequests"]);
			Assert.Equal("Next", StateOf("GameFlow"));
			// Leaving the result clears the stored encounter, so it is not shown again.
			Assert.Null(Store.GetModel<DataRaidBossEncount>());
		}
	}
}
