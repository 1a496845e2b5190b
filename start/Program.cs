// The host (no Unity counterpart): loads a scene, runs the frame loop, reads `tap NAME [N]`, `wait N` and `show` lines from
// standard input and after each runs frames until nothing is pending, then prints the screen (Debug.Log goes to stdout).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Aries.Common;
using Magic;
using UnityEngine;

namespace Start
{
	public static class Program
	{
		const int MaxFrames = 300;

		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: dotnet run --project start -- SCENE.json");
				return 2;
			}
			Console.OutputEncoding = Encoding.UTF8;
			// The scene names the game's components by type name; their assembly must be loaded to be found.
			Assembly.Load("MelsaVia");
			// The billing stand-in answers the payment plugin's Java calls, the game-server stand-in the game's server calls.
			Billing.PaymentPlugin.Register();
			using GameServer server = StartGameServer(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), "Resources"));
			Prefab.LoadScene(args[0]);
			Settle();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
				if (words.Length == 0) continue;
				int number = 0;
				if (words[0] == "tap" && (words.Length == 2 || words.Length == 3 && int.TryParse(words[2], out number))) Tap(words[1], number);
				else if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out number)) Host.Run(number);
				else if (words[0] != "show")
				{
					Console.WriteLine("? tap NAME [N] | wait N | show");
					continue;
				}
				Settle();
			}
			return 0;
		}

		/// <summary>The player's user, items, gem balance and characters, as the game's login caches them.</summary>
		class Login
		{
			public DataUserGame dataUserGame;
			public DataItem[] dataItemList;
			public PaymentBalanceGem balanceGem;
			public DataCharacter[] dataCharacterList;
		}

		/// <summary>
		/// Starts the game-server stand-in with the player's state (player.json in resources, if there is one), points
		/// the game at it and caches the player's user, items, gem balance and characters as the game's login would.
		/// </summary>
		public static GameServer StartGameServer(string resources)
		{
			string file = Path.Combine(resources, "player.json");
			if (!File.Exists(file)) return null;
			string player = File.ReadAllText(file);
			GameServer server = new GameServer(player);
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.url);
			Login login = JsonSerializer.Deserialize<Login>(player, new JsonSerializerOptions { IncludeFields = true });
			MemoryDataStore.Instance.SetModel(login.dataUserGame);
			MemoryDataStore.Instance.SetModel("GameRootDataItemList", login.dataItemList);
			MemoryDataStore.Instance.SetModel(login.balanceGem);
			MemoryDataStore.Instance.SetModel(login.dataCharacterList);
			return server;
		}

		/// <summary>Sends OnClick to the index-th (from 0) active object of that name that is not faded out.</summary>
		static void Tap(string name, int index)
		{
			GameObject go = Find(name, index);
			if (go == null) Console.WriteLine("no active object " + name);
			else go.SendMessage("OnClick");
		}

		/// <summary>The index-th active object of that name a player sees (not faded out), breadth first from the scene roots.</summary>
		public static GameObject Find(string name, int index)
		{
			var queue = new Queue<GameObject>(Host.Roots);
			while (queue.Count > 0)
			{
				GameObject go = queue.Dequeue();
				if (!go.activeInHierarchy) continue;
				if (go.name == name && UIRect.IsSeen(go.transform) && index-- == 0) return go;
				foreach (Transform child in go.transform) queue.Enqueue(child.gameObject);
			}
			return null;
		}

		/// <summary>Runs a frame, then more until nothing is pending (at most MaxFrames), and prints the screen.</summary>
		static void Settle()
		{
			Host.Step();
			for (int i = 1; i < MaxFrames && Host.IsPending; i++) Host.Step();
			Console.WriteLine("--- screen");
			foreach (string text in UILabel.ScreenLines()) Console.WriteLine(text);
		}
	}
}
