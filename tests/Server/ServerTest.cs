using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Aries.Common;
using Magic;
using UnityEngine;
using Xunit;

namespace Tests.Server
{
	/// <summary>Starts the game-server stand-in with a player's state and runs the game's tasks against it.</summary>
	public abstract class ServerTest : EngineTest
	{
		protected GameServer server;
		protected readonly List<string> log = new List<string>();

		protected ServerTest()
		{
			UnityEngine.Debug.output = log.Add;
			Authorizer.savedXuid = "1";
		}

		protected static MemoryDataStore Store { get { return MemoryDataStore.Instance; } }

		/// <summary>Starts the stand-in with the player's state (JSON) and points the game at it.</summary>
		protected void StartServer(string player)
		{
			server = new GameServer(player);
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.url);
		}

		/// <summary>Runs frames until done holds (the replies take wall-clock time).</summary>
		protected static void Wait(Func<bool> done)
		{
			for (int i = 0; i < 2000 && !done(); i++)
			{
				Host.Step();
				Thread.Sleep(2);
			}
			Assert.True(done());
		}

		protected static void Run(UniqueConnectionTask task)
		{
			ConnectionTaskRunner.Run(task);
			Wait(() => !task.IsWorking);
		}

		/// <summary>Writes a master table: column names, then each row's JSON values, space-separated.</summary>
		protected void Master(string table, string columns, params string[] rows)
		{
			string[] names = columns.Split(' ');
			WriteResource("master/" + table + ".json", "[" + string.Join(",", rows.Select(row => "{" + string.Join(",", names.Zip(row.Split(' '), (n, v) => "\"" + n + "\":" + v)) + "}")) + "]");
		}

		public override void Dispose()
		{
			server?.Dispose();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
			UnityEngine.Debug.output = Console.WriteLine;
			base.Dispose();
		}
	}
}
