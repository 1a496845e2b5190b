/*
 * Runs the host program on the example shop scene with taps fed through standard input, and checks
 * the printed screens that result.
 */
using System;
using Xunit;

namespace Tests.Views
{
	public class HostTests : EngineTest
	{
		[Fact]
		public void TheExampleSceneOpensTheShopAndTapsWalkItsJobs()
		{
			string[] screens = RunHost("ShopScene.json", "tap item2\ntap btnYes\ntap btnOk\ntap btnReturn\ntap TradeShop_1\ntap btnReturn\ntap btnReturn\n");
			// Splitting at every screen marker gives 9 pieces. The last piece is empty because the
			// output ends with a marker.
			Assert.Equal(9, screens.Length);
			Assert.Contains("UIIsDialog(Clone)/itemGrid/item2/textPrice: 5 (12)", screens[1]);
			Assert.Contains("UIDialogClose(Clone)/textMessage: 強化素材\nを交換しました。", screens[3]);
			// After the exchange, item2's price label shows 5 (7): 12 held minus the 5 paid.
			Assert.Contains("UIIsDialog(Clone)/itemGrid/item2/textPrice: 5 (7)", screens[4]);
			Assert.Contains("TradeShop_1/limit/limitTimeUnit: 日", screens[5]);
			Assert.Contains("UIIsDialog(Clone)/titleText: 交換所", screens[6]);
			Assert.Equal("", screens[8]);
		}
	}
}
