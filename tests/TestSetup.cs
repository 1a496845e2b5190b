using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Resets the engine stand-in before each test and gives it a Resources folder of its own.</summary>
	public abstract class EngineTest : IDisposable
	{
		protected readonly string resources = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "Resources");

		protected EngineTest()
		{
			UnityEngine.Host.Reset();
			Directory.CreateDirectory(resources);
			// First, before the folders of scenes loaded by earlier tests.
			UnityEngine.Resources.roots.Insert(0, resources);
		}

		/// <summary>Writes a resource file under this test's Resources folder.</summary>
		protected void WriteResource(string path, string text)
		{
			string file = Path.Combine(resources, path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, text);
		}

		/// <summary>Runs a frame, then more until nothing is pending (at most 300), as the host does.</summary>
		protected static void Settle()
		{
			UnityEngine.Host.Step();
			UnityEngine.Host.RunUntil(() => !UnityEngine.Host.IsPending, 300);
		}

		/// <summary>Taps the active object of that name, as the host's `tap NAME` does, and runs a frame, then (settle) more until nothing is pending.</summary>
		protected static void Tap(string name, bool settle = true)
		{
			Start.Program.Find(name, 0).SendMessage("OnClick");
			if (settle) Settle();
			else UnityEngine.Host.Step();
		}

		/// <summary>The text of the label whose path ends with path, or null when none is on the screen.</summary>
		protected static string Text(string path)
		{
			string line = Screen.FirstOrDefault(x => x.Contains("/" + path + ": "));
			return line?.Substring(line.IndexOf(": ") + 2);
		}

		protected static List<string> Screen { get { return UILabel.ScreenLines(); } }

		/// <summary>The current state of the machine on the object of that name.</summary>
		protected static string StateOf(string fsmObject)
		{
			return UnityEngine.GameObject.Find(fsmObject).GetComponent<Arbor.ArborFSM>().currentState?.name;
		}

		/// <summary>Runs the host on the scene file of start/ with the given standard input; returns what it printed, split at each screen.</summary>
		protected static string[] RunHost(string scene, string input)
		{
			var output = new StringWriter();
			TextWriter stdout = Console.Out;
			TextReader stdin = Console.In;
			Console.SetOut(output);
			Console.SetIn(new StringReader(input));
			try
			{
				Assert.Equal(0, Start.Program.Main(new[] { Path.Combine(AppContext.BaseDirectory, "../../../../start", scene) }));
			}
			finally
			{
				Console.SetOut(stdout);
				Console.SetIn(stdin);
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
			}
			return output.ToString().Split("--- screen" + Environment.NewLine);
		}

		public virtual void Dispose()
		{
			UnityEngine.Host.Reset();
			UnityEngine.Resources.roots.Remove(resources);
			Directory.Delete(Path.GetDirectoryName(resources), true);
		}
	}
}
