/*
 * Tests UIIsDialog against a scene whose controller holds numMyHc 500 and three item rows. The
 * test checks row text, tag visibility and grid order, then checks the log written by a row tap
 * and by the return button.
 */
using UnityEngine;
using Xunit;

namespace Tests.Views
{
	public class UIIsDialogTests : ViewTest
	{
		/// <summary>
		/// Rows appear as item0 to item2 in list order. Row A has tagNum 0, rows B and C carry
		/// tags, and only C has limit text.
		/// </summary>
		const string Scene = """
			[ { "prefab": "UI_UIIsDialog" },
			  { "name": "Controller", "components": [ { "type": "UIIsDialogTestController", "fields": { "view": "UIIsDialog", "numMyHc": 500,
			    "itemList": [ { "textName": "A", "textPrice": "¥120", "textLimit": "", "tagNum": 0, "textTag": "", "isUseItemHC": true },
			      { "textName": "B", "textPrice": "¥600", "textLimit": "", "tagNum": 1, "textTag": "おすすめ", "isUseItemHC": true },
			      { "textName": "C", "textPrice": "30", "textLimit": "残り3回", "tagNum": 2, "textTag": "限定", "isUseItemHC": false } ] } } ] } ]
			""";

		[Fact]
		public void StartListsTheRowsAndReturnHidesAfterTheEndAnimation()
		{
			Open(Scene);
			var screen = Screen;
			Assert.Contains("UIIsDialog/textMyHc: 500", screen);
			Assert.Contains("UIIsDialog/itemGrid/item1/textName: B", screen);
			Assert.Contains("UIIsDialog/itemGrid/item1/textTag: おすすめ", screen);
			Assert.Contains("UIIsDialog/itemGrid/item2/textBtn: 交換する", screen);
			Assert.Contains("UIIsDialog/itemGrid/item2/textLimit: 残り3回", screen);
			// item0 comes from row A with tagNum 0, so its tagBase is inactive.
			Assert.False(GameObject.Find("item0").transform.Find("tagBase").gameObject.activeSelf);
			// The three rows fill child indices 0 to 2, so btnContainer sits after them at index
			// 3.
			Assert.Equal("btnContainer", GameObject.Find("itemGrid").transform.GetChild(3).name);

			// This tap settles by default, and log[0] records the row index 2.
			Tap("item2");
			Assert.Equal("「商品情報リスト番号 = 2」の商品ボタンが押下されました", log[0]);

			// Before settling, only the return-press entry follows the tap entry; the hide entry
			// reaches log[2] once Settle runs the end animation.
			Tap("btnReturn", settle: false);
			Assert.Equal(new[] { "「もどる」ボタンが押下されました" }, log.GetRange(1, log.Count - 1));
			Settle();
			Assert.Equal("ダイアログを隠しました", log[2]);
		}
	}
}
