/*
 * Builds each battle-select view from its prefab plus a test controller whose fields are given as
 * JSON, then checks labels and object activity. It also checks the lines the controller logs in
 * reply to taps. The buttons play their closing animations over several frames, so log checks come
 * after Settle.
 */
using UnityEngine;
using Xunit;

namespace Tests.Views
{
	public class BattleSelectViewTests : ViewTest
	{
		[Fact]
		public void UIFriendRequestShowsThePlayerAndAnswersYesAfterClosing()
		{
			// The controller fills the friend request view from friendData; the name, level and
			// rank are expected on their labels.
			Open("""
				[ { "prefab": "UI_UIFriendRequest" },
				  { "name": "Controller", "components": [ { "type": "UIFriendRequestTestController", "fields": { "view": "UIFriendRequest",
				    "friendData": { "name": "ミサキ", "textLoginTime": "3分前", "followType": 2, "numLv": 80, "numRank": 120, "textComment": "よろしく" } } } ] } ]
				""");
			var screen = Screen;
			Assert.Contains("UIFriendRequest/textPlayerName: ミサキ", screen);
			Assert.Contains("UIFriendRequest/chara/levelText: 80", screen);
			Assert.Contains("UIFriendRequest/textRank: 120", screen);
			// The touch-blocking panel appears only once Yes is tapped, and the answer is logged
			// only after the closing frames have run.
			Assert.False(GameObject.Find("touchDisablePanel"));

			Tap("btnYes");
			Assert.True(GameObject.Find("touchDisablePanel"));
			Settle();
			Assert.Equal(new[] { "はいが押されました" }, log);
		}

		[Fact]
		public void UILoadingBattleStartsTheParticlesOnceTheBackgroundHasLoaded()
		{
			Open("""
				[ { "prefab": "UI_UILoadingBattle" },
				  { "name": "Controller", "components": [ { "type": "UILoadingBattleTestController", "fields": { "view": "UILoadingBattle",
				    "iconPos": "Middle", "assetId": 7, "textInfo": "ヒント" } } ] } ]
				""");
			Assert.Contains("UILoadingBattle/textInfo: ヒント", Screen);
			// The iconPos value Middle is expected to place the icon at (198, −26, 0).
			Assert.Equal(new Vector3(198f, -26f, 0f), GameObject.Find("icon").transform.localPosition);
			// The load-finished line is logged and the particles exist right after Open, which
			// means the background loaded during the settle.
			Assert.Equal(new[] { "背景アセットの読み込みが完了しました" }, log);
			Assert.True(GameObject.Find("particles"));
		}

		[Fact]
		public void UIDialogExplainBattleUseItemReturnsAfterTheClosingFade()
		{
			Open("""
				[ { "prefab": "UI_UIDialogExplainBattleUseItem" },
				  { "name": "Controller", "components": [ { "type": "UIDialogExplainBattleUseItemTestController", "fields": { "view": "UIDialogExplainBattleUseItem" } } ] } ]
				""");
			// A tap with a single frame logs nothing; the return line appears only after the
			// closing fade has settled.
			Tap("btnReturn", settle: false);
			Assert.Empty(log);
			Settle();
			Assert.Equal(new[] { "「もどる」ボタンが押下されました" }, log);
		}

		[Fact]
		public void UIBattleSelectLimitDressIDListsTheDressesAndOkClosesTheDialog()
		{
			Open("""
				[ { "prefab": "UI_UIBattleSelectLimitDressID" },
				  { "name": "Controller", "components": [ { "type": "UIBattleSelectLimitDressIDTestController", "fields": { "view": "UIBattleSelectLimitDressID",
				    "infoIndex": 1, "datas0": [ { "dressName": "制服", "dressAssetId": 11, "dressAssetId_2": 12 }, { "dressName": "水着", "dressAssetId": 21 } ] } } ] } ]
				""");
			var screen = Screen;
			Assert.Contains("UIBattleSelectLimitDressID/grid/dressPrefab(Clone)/nameText: 水着", screen);
			// The value infoIndex 1 selects info1 and its message about the dress not being in the
			// party.
			Assert.Contains("UIBattleSelectLimitDressID/info1: 指定のドレスがパーティにいません", screen);
			var rows = GameObject.Find("grid").transform;
			// The first dress has a dressAssetId_2 and so shows chara_2. The second has none and
			// hides it.
			Assert.True(rows.GetChild(0).Find("chara_2").gameObject.activeSelf);
			Assert.False(rows.GetChild(1).Find("chara_2").gameObject.activeSelf);

			Tap("btnOk");
			Settle();
			Assert.Equal(new[] { "もどるボタンが押されました" }, log);
		}

		[Fact]
		public void UIBattleSelectUseBattleItemTogglesItemsAndTheCheckBox()
		{
			Open("""
				[ { "prefab": "UI_UIBattleSelectUseBattleItem" },
				  { "name": "Controller", "components": [ { "type": "UIBattleSelectUseBattleItemTestController", "fields": { "view": "UIBattleSelectUseBattleItem",
				    "isCheckBox": true, "datas0": [ { "itemNum": 3, "itemName": "攻撃", "itemPrice": 100, "itemStatus": 1 }, { "itemNum": 0, "itemName": "防御", "itemStatus": 1 } ] } } ] } ]
				""");
			var rows = GameObject.Find("grid").transform;
			// An item with a count of 0 gets no check mark and a gray name, even though its status
			// is 1.
			Assert.True(rows.GetChild(0).Find("check").gameObject.activeSelf);
			Assert.False(rows.GetChild(1).Find("check").gameObject.activeSelf);
			Assert.Equal(Color.gray, rows.GetChild(1).Find("textItemName").GetComponent<UILabel>().color);

			// The rows are clicked without settling, then the check box and OK are tapped. The log
			// keeps the order: select item 0, deselect, check box on, then off, then OK.
			rows.GetChild(0).gameObject.SendMessage("OnClick");
			rows.GetChild(1).gameObject.SendMessage("OnClick");
			Tap("btnCheckBox");
			Tap("btnOk");
			Settle();
			Assert.Equal(new[] { "Item index = 0 が選択されました", "Item status = false 選択解除されました", "CheckBoxが選択されました", "OFFになりました", "OKボタンが押されました" }, log);
		}
	}
}
