/*
 * Tests two shop views: a dialog item built from a resource and set up directly, and a trade shop
 * list opened from a scene description with a test controller. Each test reads the rendered text
 * through Screen, checks which objects exist or are active, and uses Tap with and without settling
 * to show that callbacks and log entries wait until pending work has run.
 */
using NGUIComponents;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
	public class ShopViewTests : ViewTest
	{
		[Fact]
		public void UIIsDialogItemShowsAnItemPaidWithAnItemAndAnswersYesAfterClosing()
		{
			var view = Object.Instantiate(Resources.Load<UIIsDialogItem>("UI_UIIsDialogItem"));
			bool yes = false;
			// The third argument is the callback this test watches; the other callbacks are null.
			view.Initialize(new UIIsDialogItem.Item { textName = "回復薬", textPrice = "30", textLimit = "", tagNum = 1, textTag = "限定", useItemName = "チケット" },
				null, () => yes = true, null);
			var screen = Screen;
			Assert.Contains("UIIsDialogItem(Clone)/itemInfo/textName: 回復薬", screen);
			Assert.Contains("UIIsDialogItem(Clone)/useItemName: チケット", screen);
			Assert.Contains("UIIsDialogItem(Clone)/btnYes: 交換する", screen);
			// This dialog has no btnLaw object, so Find returns null and the check is false.
			Assert.False(GameObject.Find("btnLaw"));

			// Tapping without settling shows that the callback waits for the close; Settle then
			// runs it.
			Tap("btnYes", settle: false);
			Assert.False(yes);
			Settle();
			Assert.True(yes);
		}

		[Fact]
		public void UITradeShopListShowsBannersAndABannerTapClosesTheList()
		{
			Open("""
				[ { "prefab": "UI_UITradeShopList" },
				  { "name": "Controller", "components": [ { "type": "UITradeShopListTestController", "fields": { "view": "UITradeShopList",
				    "tradeShopDataList": [ { "listId": 1, "groupId": 10, "useLimitTime": true, "limitTimeNum": 3, "limitTimeUnit": "日" },
				      { "listId": 2, "groupId": 20, "useLimitTime": false } ] } } ] } ]
				""");
			var screen = Screen;
			Assert.Contains("UITradeShopList/gridTradeShopData/TradeShop_1/limit/limitTimeNum: 3", screen);
			Assert.Contains("UITradeShopList/gridTradeShopData/TradeShop_1/limit/limitTimeUnit: 日", screen);
			// TradeShop_2 has useLimitTime false, so its limit child stays inactive while
			// TradeShop_1's limit shows 3 and 日.
			Assert.False(GameObject.Find("TradeShop_2").GetComponent<MagicUIGroup.MagicUIGroupTradeShop>().limit.gameObject.activeSelf);

			Tap("TradeShop_2");
			Settle();
			// The tap entry names listId 2 and groupId 20, and it is logged before the hide entry.
			Assert.Equal(new[] { "TradeShopDataの(ShopId = 2, GroupId = 20)が押下されました。", "ダイアログを隠しました" }, log);
		}
	}
}
