/*
 * Drives the dress list through its menu against player data served by the test server. Tapping
 * the first row opens the menu on that dress's stats, and the zoom closes again on the back key.
 * Each menu button moves ListFlow to its own empty state, and the return path brings back the
 * list, where another row opens the menu for its dress. A further theory checks when the retype
 * and evolve buttons are hidden.
 */
using Aries.Common;
using Magic;
using UnityEngine;
using Xunit;

namespace Tests.Dress
{
	public class DressListMenuTests : DressTest
	{
		private const string Scene = """
			{ "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [ { "name": "DressList", "behaviours": [ "/Flow/DressList" ] } ] } } ],
			  "children": [ { "name": "DressList", "components": [ { "type": "DressListState" } ], "children": [
			    { "name": "ListFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [
			        { "name": "List", "behaviours": [ "/Flow/DressList/ListFlow/List" ] }, { "name": "Menu", "behaviours": [ "/Flow/DressList/ListFlow/Menu" ] },
			        { "name": "Enhance" }, { "name": "Retype" }, { "name": "Evolve" }, { "name": "Note" } ] } } ],
			      "children": [ { "name": "List", "components": [ { "type": "DressListTopState", "fields": { "_menuStateLink": "Menu" } } ] },
			        { "name": "Menu", "components": [ { "type": "DressListMenuState", "fields": { "_backStateLink": "List",
			        "_dressEnhanceStateLink": "Enhance", "_dressRetypeStateLink": "Retype", "_dressEvolveStateLink": "Evolve", "_dressNoteStateLink": "Note" } } ] } ] } ] } ] }
			""";

		private const string TwoDresses = """
			{ "dataDressList": [ { "dataDressId": 1, "masterDressId": 10, "dressLevel": 2, "countDressRetype": 3 }, { "dataDressId": 2, "masterDressId": 11, "dressLevel": 1 } ],
			  "dataDressNoteStepList": [ { "dataDressId": 1, "masterDressNoteStepId": 51, "stepStatus": 2 }, { "dataDressId": 1, "masterDressNoteStepId": 52, "stepStatus": 1 } ] }
			""";

		[Theory]
		[InlineData("btnEnhancement", "Enhance")]
		[InlineData("btnRetype", "Retype")]
		[InlineData("btnEvolve", "Evolve")]
		[InlineData("btnNote", "Note")]
		public void TheMenuShowsTheChosenDressZoomsAndEachButtonReachesItsLink(string button, string link)
		{
			var state = OpenMenu(TwoDresses);
			Assert.Same(state.dressData, MemoryDataStore.Instance.GetModel<DressData>(DressDetailCommonState.SaveDressDataInfoKey));

			Assert.Equal("星野ひかり", Text("textCharaName"));
			// Level max 3 is the highest level among level type 1's rows; the type-2 row at level
			// 9 does not count.
			Assert.Equal(("2", "3", "春のドレス"), (Text("textLv"), Text("textLvMax"), Text("textDressName")));
			// Each stat is the master base plus the level-2 row: hp 100+10, mp 50+1, attack 30+2,
			// defense 20+3. Combo 4 is that row's addComboCount, and 3 is the dress's
			// countDressRetype.
			Assert.Equal(("110", "51", "32", "23", "4", "3"), (Text("textHp"), Text("textMp"), Text("textAtk"), Text("textDef"), Text("textCombo"), Text("textRetype")));
			// Note 5 has steps 51 to 53, so the max is 3. Of dress 1's steps, only 51 at
			// stepStatus 2 is counted, not 52 at status 1.
			Assert.Equal(("1", "3"), (Text("textDress"), Text("textDressMax")));
			Assert.Equal(("スターライト", "敵全体に攻撃", "応援", "味方の攻撃アップ"), (Text("textSpellName"), Text("textSpellInfo"), Text("textLeaderName"), Text("textLeaderInfo")));
			// The passive comes from step 51's note skill 9.
			Assert.Equal(("根性", "HPが1残る"), (Text("passiveName"), Text("passiveInfo")));
			Assert.True(Shown("btnRetype") && Shown("btnEvolve"));

			Tap("btnZoom");
			// 100 is dress 10's own dressAssetId.
			Assert.Equal(100, GameObject.Find("dressImage").transform.Find("baseImage").GetComponent<MagicUI.MagicUIImg>().assetId);
			Assert.False(Shown("btnChange"));
			BackKey();
			Assert.Null(GameObject.Find("UIDressZoom(Clone)"));

			Tap(button);
			Assert.Equal(link, StateOf("ListFlow"));
			Assert.Null(GameObject.Find("UIDressMenu(Clone)"));
		}

		[Fact]
		public void BackReturnsToTheListWhereAnotherRowOpensTheMenuForItsDress()
		{
			OpenMenu(TwoDresses);
			Tap("btnZoom");
			Tap("btnReturn");
			Assert.Equal("List", StateOf("ListFlow"));
			Assert.Null(GameObject.Find("UIDressMenu(Clone)"));
			Assert.Null(GameObject.Find("UIDressZoom(Clone)"));
			BackKey();
			Assert.Equal(("夏のドレス", "1"), (Text("dress1/textName"), Text("dress1/textLevel")));

			Tap("dress1");
			Assert.Equal("Menu", StateOf("ListFlow"));
			// Dress 11 is at level 1, whose row adds nothing, so its master stats show unchanged.
			Assert.Equal(("夏のドレス", "1", "300", "60", "40", "10"), (Text("textDressName"), Text("textLv"), Text("textHp"), Text("textMp"), Text("textAtk"), Text("textDef")));
		}

		[Theory]
		[InlineData(11, 0, false)]
		[InlineData(10, 4, true)]
		public void RetypeIsHiddenWithoutItsRowOrAtTheCapAndEvolveWithoutItsRow(int masterDressId, int countDressRetype, bool evolve)
		{
			// Dress 11 has neither a retype nor an evolve row. Dress 10 has both, and at 4 retypes
			// its retype button is hidden, where the first theory's 3 still showed it.
			OpenMenu($$"""{ "dataDressList": [ { "dataDressId": 1, "masterDressId": {{masterDressId}}, "countDressRetype": {{countDressRetype}} } ] }""");
			Assert.False(Shown("btnRetype"));
			Assert.Equal(evolve, Shown("btnEvolve"));
		}

		/// <summary>Opens the dress list on the player's dresses and taps the first row.</summary>
		private DressListState OpenMenu(string player)
		{
			StartServer(player);
			Load(Scene);
			Wait(() => Shown("dress0"));
			// No menu exists until a row is tapped.
			Assert.Null(GameObject.Find("UIDressMenu(Clone)"));
			Tap("dress0");
			return GameObject.Find("DressList").GetComponent<DressListState>();
		}
	}
}
