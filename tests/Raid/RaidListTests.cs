using System.Linq;
using Aries.Common;
using Magic;
using UnityEngine;
using Xunit;

namespace Tests.Raid
{
	public class RaidListTests : RaidTest
	{
		/// <summary>
		/// Path prefix shared by the rows in the list's scroll table.
		/// </summary>
		const string Row = "GameUIRoot/Background/UIEv002RaidList(Clone)/raidScrView/table/";

		/// <summary>An own boss entered 10 minutes ago, a friend's help request and an own defeated boss.</summary>
		void ThreeBosses()
		{
			RaidMasters();
			// Boss 1 is a normal raid the player entered 10 minutes ago. Boss 2 is a friend's
			// strong-type help request from just now. Boss 3 was defeated 100 minutes ago. The
			// second argument sets eventLife to 3.
			StartRaidServer($$"""
				{"dataRaidBossStatusId":1,"masterWorldId":3,"userId":1,"entryType":1,"masterEventRaidEnemyId":7,"masterEventRaidId":1,"raidType":1,"lv":10,"nowHp":50,"maxHp":100,"ctime":{{At(-10)}},"encountUserName":"わたし","entryCount":2},
				{"dataRaidBossStatusId":2,"masterWorldId":3,"userId":2,"isHelpRequest":1,"masterEventRaidEnemyId":8,"masterEventRaidId":1,"raidType":2,"lv":30,"nowHp":100,"maxHp":100,"ctime":{{At(0)}},"encountUserName":"ともだち"},
				{"dataRaidBossStatusId":3,"masterWorldId":3,"userId":1,"resultStatus":2,"masterEventRaidEnemyId":8,"masterEventRaidId":1,"raidType":1,"lv":20,"ctime":{{At(-100)}}}
				""", """ "dataUserGame":{"eventLife":3}, """);
			OpenRaidList();
		}

		[Fact]
		public void Job1_the_tabs_list_the_entered_the_not_entered_and_the_finished_bosses()
		{
			ThreeBosses();
			var screen = Screen;
			Assert.Contains(Row + "encounterRoot/encounterGrid/raidInfo0/textBossName: ノイズ", screen);
			Assert.Contains(Row + "encounterRoot/encounterGrid/raidInfo0/textBossLevel: Lv.10", screen);
			// A normal boss escapes 60 minutes after ctime, so boss 1 has about 49 minutes left.
			Assert.Contains(screen, l => l.StartsWith(Row + "encounterRoot/encounterGrid/raidInfo0/textRemainingTime: [542B0AFF]あと [-][FF0000]00:49:"));
			// The menu1 badge counts the one boss on that tab, which is the help request.
			Assert.Contains("GameUIRoot/Background/UIEv002RaidList(Clone)/menu1/badgeNormal/textBadgeNormal: 1", screen);
			// The event life of 3 is shown against a maximum of 12.
			Assert.Contains("GameUIRoot/Background/UIEv002RaidList(Clone)/textLifeCount: 3/12", screen);

			Tap("menu1");
			screen = Screen;
			Assert.Contains(Row + "reliefRequestRoot/reliefRequestGrid/raidInfo0/textBossName: 大型ノイズ", screen);
			// Boss 2 is strong-type and escapes after 90 minutes, so it shows 01:29 remaining.
			Assert.Contains(screen, l => l.StartsWith(Row + "reliefRequestRoot/reliefRequestGrid/raidInfo0/textRemainingTime: [542B0AFF]あと [-][FF0000]01:29:"));
			Assert.DoesNotContain(screen, l => l.Contains("Lv.10"));

			Tap("menu2");
			screen = Screen;
			Assert.Contains(Row + "encounterRoot/encounterGrid/raidInfo0/textBossLevel: Lv.20", screen);
			Assert.True(GameObject.Find("defeatedStamp").GetComponent<UISprite>().enabled);
			// Choosing the finished tab stores 2 as the list id.
			Assert.Equal(2, GameRoot.Instance.dataRaidListID);
			// A defeated boss can't be picked.
			Tap("raidInfo0");
			Assert.Equal("QuestTop", StateOf("Flow"));
		}

		[Fact]
		public void Job2_picking_a_boss_sets_its_battle_and_moves_to_the_helper_list()
		{
			ThreeBosses();
			Tap("menu1");
			Tap("raidInfo0");

			// Picking help request boss 2 stores its status id and battle 12, and sets the
			// help-first flag to 0.
			Assert.Equal(12, GameRoot.Instance.masterBattleId);
			Assert.Equal(2UL, GameRoot.Instance.dataRaidBossStatusId);
			Assert.Equal(0, GameRoot.Instance.dataRaidBossHelpFirstFlag);
			Assert.Equal("HelperList", StateOf("Flow"));
			Assert.Equal(5, GameObject.Find("QuestTop").GetComponent<BattleSelectQuestTopState>().selectedMasterQuest.masterQuestId);
			// The raid list is closed once the flow reaches HelperList.
			Assert.Null(List);
		}

		[Fact]
		public void Job3_event_life_recovers_with_the_item_then_with_gems_and_too_few_gems_lead_to_the_shop()
		{
			RaidMasters();
			// Life starts full at 12, with one recovery item 8000 and 8 gems held.
			StartRaidServer("", """ "dataUserGame":{"eventLife":12},"dataItemList":[{"masterItemId":8000,"num":1}],"balanceGem":{"totalGem":8}, """);
			OpenRaidList();
			Tap("btnLifePlus");
			// A full life bar refuses recovery with this message.
			Assert.Contains("GameUIRoot/SystemDialog/UIDialogClose(Clone)/textMessage: 現在、ららライフが満タンのため\n回復することができません。\n", Screen);
			Tap("btnOk");

			// Lowers life to 3 both on the client model and on the server, so the next request
			// sees a bar that is not full.
			void Spend() { Store.GetModel<DataUserGame>().eventLife = 3; server.player["dataUserGame"] = new System.Collections.Generic.Dictionary<string, object> { { "eventLife", 3L } }; }
			Spend();
			Tap("btnLifePlus");
			// With an item held, the item dialog opens first, showing a count of 1.
			Assert.Contains("GameUIRoot/popup/UIEv001DialogLifeRecovery(Clone)/textHaveNum: 1", Screen);
			Tap("btnOk");
			Assert.Contains("GameUIRoot/SystemDialog/UIDialogClose(Clone)/textMessage: ららライフを全回復しました", Screen);
			// Recovering consumed the single item.
			Assert.Equal(0, Store.GetModel<DataItem[]>("GameRootDataItemList").Single().num);
			Tap("btnOk");
			Assert.Contains("GameUIRoot/Background/UIEv002RaidList(Clone)/textLifeCount: 12/12", Screen);

			Spend();
			// The server holds fewer gems than the cached balance: the error, then the list takes taps again.
			server.player["balanceGem"] = new System.Collections.Generic.Dictionary<string, object> { { "totalGem", 0L } };
			Tap("btnLifePlus");
			Tap("btnYes");
			Assert.Contains("GameUIRoot/SystemDialog/UIDialogClose(Clone)/textMessage: エラーが発生しました。(2)", Screen);
			Tap("btnOk");
			server.player["balanceGem"] = new System.Collections.Generic.Dictionary<string, object> { { "totalGem", 8L } };
			Tap("btnLifePlus");
			Tap("btnYes");
			Assert.Contains("GameUIRoot/SystemDialog/UIDialogClose(Clone)/textMessage: ららライフを全回復しました", Screen);
			// A paid recovery takes the gems from 8 to 3, so it costs 5.
			Assert.Equal(3, HcWallet.Instance.Get().totalGem);
			Tap("btnOk");

			Spend();
			Tap("btnLifePlus");
			Tap("btnYes");
			// With 3 gems left, recovery cannot be paid, and confirming leads to the gem shop.
			Assert.Contains("GameUIRoot/popup/UIHcConfirm(Clone)/textMessage: らら石が足りません。\nらら石ショップに移動します。", Screen);
			Tap("btnYes");
			Assert.Equal("HcShop", StateOf("Flow"));
		}

		[Fact]
		public void The_entered_tab_lists_the_soonest_escape_first_and_three_encounters_close_the_quest()
		{
			RaidMasters();
			// Builds one boss row. id also sets lv, raidType picks normal or strong, and entryType
			// 1 marks a boss as entered.
			string boss(int id, int raidType, int minutesAgo, int entryType) => $$"""{"dataRaidBossStatusId":{{id}},"masterWorldId":3,"userId":1,"entryType":{{entryType}},"masterEventRaidEnemyId":7,"masterEventRaidId":1,"raidType":{{raidType}},"lv":{{id}},"maxHp":1,"ctime":{{At(-minutesAgo)}}}""";
			// Strong escapes after 90 minutes, normal after 60: 80 left, 55 left, 30 left.
			StartRaidServer(string.Join(",", boss(1, 2, 10, 1), boss(2, 1, 5, 1), boss(3, 1, 30, 1), boss(4, 1, 0, 0), boss(5, 1, 0, 0)), """ "dataUserGame":{}, """);
			OpenRaidList();
			var levels = Screen.Where(l => l.Contains("textBossLevel")).Select(l => l.Substring(l.LastIndexOf(' ') + 1));
			// Only entered bosses 1 to 3 are listed, sorted by escape time: boss 3 has 30 minutes
			// left, boss 2 has 55 and boss 1 has 80.
			Assert.Equal(new[] { "Lv.3", "Lv.2", "Lv.1" }, levels);
			// Each of the two tabs counts the other's encounters: 2 not entered leave the quest open,
			// 3 entered close it.
			UISprite toQuest = GameObject.Find("btnToQuest").GetComponent<UISprite>();
			Assert.Equal("btn07", toQuest.spriteName);
			Tap("menu1");
			Assert.Equal("btn09", toQuest.spriteName);
			// Besides the sprite change, the closed button's collider is disabled so it ignores
			// taps.
			Assert.False(toQuest.GetComponent<Collider>().enabled);
		}
	}
}
