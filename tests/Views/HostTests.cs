using System;
using System.IO;
using Xunit;

namespace Tests.Views
{
	public class HostTests : EngineTest
	{
		[Fact]
		public void TheExampleSceneOpensTheDialogAndTapsPrintTheLogAndTheScreen()
		{
			string scene = Path.Combine(AppContext.BaseDirectory, "../../../../start/UIIsDialogTestScene.json");
			var output = new StringWriter();
			TextWriter stdout = Console.Out;
			TextReader stdin = Console.In;
			Console.SetOut(output);
			Console.SetIn(new StringReader("tap item1\ntap btnReturn\n"));
			try
			{
				Assert.Equal(0, Start.Program.Main(new[] { scene }));
			}
			finally
			{
				Console.SetOut(stdout);
				Console.SetIn(stdin);
			}
			string[] lines = output.ToString().Split(Environment.NewLine);
			Assert.Equal("--- screen", lines[0]);
			Assert.Equal("UIIsDialog/textMyHc: 1200", lines[1]);
			Assert.Contains("UIIsDialog/itemGrid/item0/textName: らら石 60個", lines);
			Assert.Contains("UIIsDialog/itemGrid/item2/textName: スタミナ回復薬", lines);
			int tap = Array.IndexOf(lines, "「商品情報リスト番号 = 1」の商品ボタンが押下されました");
			Assert.Equal("--- screen", lines[tap + 1]);
			int hide = Array.IndexOf(lines, "ダイアログを隠しました");
			Assert.Equal("「もどる」ボタンが押下されました", lines[hide - 1]);
			Assert.Equal("--- screen", lines[hide + 1]);
		}
	}
}
