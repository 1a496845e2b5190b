using System;
using System.Collections.Generic;
using System.IO;
using Magic;
using UnityEngine;
using Xunit;

namespace Tests.Scenario
{
	public class AdvManagerTest : Tests.Server.ServerTest
	{
		[Fact]
		public void TheExampleSceneShowsEachTextInTurnOnTapsAndAutoModeEndsIt()
		{
			string[] screens = RunHost("AdvTestScene.json", "tap btnStart\ntap MelsaVia\ntap MelsaVia\ntap MelsaVia\ntap advui\n");
			Assert.Equal(7, screens.Length);
			Assert.Equal("", screens[1]);
			Assert.Equal("MelsaVia/pop/label: [4D2C03]ようこそ、魔法の学園へ。[-]" + Environment.NewLine, screens[2]);
			Assert.Equal("MelsaVia/balloon1/label: はじめまして!" + Environment.NewLine, screens[3]);
			Assert.Equal("MelsaVia/balloon1/label: はじめまして!" + Environment.NewLine + "MelsaVia/balloon2/label: まずは学園を見て回ろう。" + Environment.NewLine, screens[4]);
			Assert.Equal("MelsaVia/monolog/label: (ここから始まるんだ…)" + Environment.NewLine, screens[5]);
			// After the tap on the adventure UI turns auto mode on, the scene plays out alone and
			// ends with no labels left.
			Assert.Equal("", screens[6]);
		}

		[Fact]
		public void StartAdventurePlaysTheGameRootsAdventureAskingTheServerForATipEventOne()
		{
			Master("MasterAdventure", "masterAdventureId masterQuestId filepath filename", "7 0 \"adv\" \"a7\"", "8 0 \"adv\" \"a8\"");
			// Only adventure 8 is listed as a tip event adventure.
			Master("MasterTipEventAdventure", "masterAdventureId", "8");
			foreach (string name in new[] { "a7", "a8" })
			{
				WriteResource("adv/" + name + ".json", "[{\"command\":\"MonologMessageNew\",\"name\":{\"value\":\"m\"}},{\"command\":\"MonologMessageAdd\",\"name\":{\"value\":\"m\"},\"message\":{\"value\":\"" + name + "\"}}]");
			}
			StartServer("{\"dataAdventureStateList\":[{\"masterAdventureId\":3,\"state\":1}]}");
			var root = new GameObject("GameRoot").AddComponent<GameRoot>();
			var manager = new GameObject("MagicAdvManager").AddComponent<MagicAdvManager>();

			root.masterAdventureId = 7;
			manager.StartAdventure();
			Host.Run(2);
			Assert.Contains("MelsaVia/m/label: a7", UILabel.ScreenLines());
			// Playing adventure 7 adds no state: the server still holds only adventure 3's.
			Assert.Single((List<object>)server.player["dataAdventureStateList"]);

			UnityEngine.Object.Destroy(manager.gameObject);
			// A fresh manager plays each adventure, and adventure 7's label must not carry over.
			manager = new GameObject("MagicAdvManager").AddComponent<MagicAdvManager>();
			root.masterAdventureId = 8;
			manager.StartAdventure();
			Wait(() => UILabel.ScreenLines().Contains("MelsaVia/m/label: a8"));
			Assert.DoesNotContain("MelsaVia/m/label: a7", UILabel.ScreenLines());
			Assert.Equal(8, Store.GetModel<DataAdventureState>().masterAdventureId);
			// The tip event adventure is stored both locally and on the server, where the list
			// grows from 1 to 2.
			Assert.Equal(2, ((List<object>)server.player["dataAdventureStateList"]).Count);
		}
	}
}
