/*
 * Opens the shop scene in its TradeShop state and follows the list of trade shops, a shop's item
 * list, and the Return path out to the end state.
 */
using UnityEngine;
using Xunit;

namespace Tests.Shop
{
	public class TradeShopTests : ShopTest
	{
		[Fact]
		public void TheListShowsTheOpenShopsEachBannerOpensItsOwnItemsAndReturnLeavesAfterTheEndAnimation()
		{
			Open("TradeShop");

			// Only two shops are expected in the grid. Only the first has a time limit, so only it
			// shows a day unit.
			Transform grid = GameObject.Find("gridTradeShopData").transform;
			Assert.Equal(new[] { "TradeShop_1", "TradeShop_2" }, new[] { grid.GetChild(0).name, grid.GetChild(1).name });
			Assert.Equal(2, grid.childCount);
			Assert.Equal("日", Text("TradeShop_1/limit/limitTimeUnit"));
			Assert.Null(Text("TradeShop_2/limit/limitTimeUnit"));

			Tap("TradeShop_1");
			Assert.Equal("限定ドレス", Text("item0/textName"));
			Tap("btnReturn");
			// The second banner opens an item shop inside TradeShopFlow under its own title, with
			// a single priced item.
			Tap("TradeShop_2");
			Assert.Equal("ItemShop", StateOf("TradeShopFlow"));
			Assert.Equal("交換所", Text("UIIsDialog(Clone)/titleText"));
			Assert.Equal("100 (500)", Text("item0/textPrice"));
			Assert.Null(Text("item1/textPrice"));
			Tap("item0");
			Assert.Equal("スタミナ回復薬", Text("UIIsDialogItem(Clone)/itemInfo/textName"));
			Tap("btnNo");

			Tap("btnReturn");
			Assert.Equal("List", StateOf("TradeShopFlow"));
			// The last Return is sent directly and followed by one frame only, so Flow still reads
			// TradeShop. Settling lets the end animation finish and reach End.
			GameObject.Find("btnReturn").SendMessage("OnClick");
			Host.Step();
			Assert.Equal("TradeShop", StateOf("Flow"));
			Settle();
			Assert.Equal("End", StateOf("Flow"));
		}
	}
}
