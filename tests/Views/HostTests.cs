using System;
using System.IO;
using Xunit;

namespace Tests.Views
{
	public class HostTests : EngineTest
	{
		[Fact]
		public void TheExampleSceneOpensTheShopAndTapsWalkItsJobs()
		{
			string scene = Path.Combine(AppContext.BaseDirectory, "../../../../start/ShopScene.json");
			var output = new StringWriter();
			TextWriter stdout = Console.Out;
			TextReader stdin = Console.In;
			Console.SetOut(output);
			Console.SetIn(new StringReader("tap item2\ntap btnYes\ntap btnOk\ntap btnReturn\ntap TradeShop_1\ntap btnReturn\ntap btnReturn\n"));
			try
			{
				Assert.Equal(0, Start.Program.Main(new[] { scene }));
			}
			finally
			{
				Console.SetOut(stdout);
				Console.SetIn(stdin);
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
			}
			string[] screens = output.ToString().Split("--- screen" + Environment.NewLine);
			Assert.Equal(9, screens.Length);
			Assert.Contains("UIIsDialog(Clone)/itemGrid/item2/textPrice: 5 (12)", screens[1]);
			Assert.Contains("UIDialogClose(Clone)/textMessage: 強化素材\nを交換しました。", screens[3]);
			Assert.Contains("UIIsDialog(Clone)/itemGrid/item2/textPrice: 5 (7)", screens[4]);
			Assert.Contains("TradeShop_1/limit/limitTimeUnit: 日", screens[5]);
			Assert.Contains("UIIsDialog(Clone)/titleText: 交換所", screens[6]);
			Assert.Equal("", screens[8]);
		}
	}
}
