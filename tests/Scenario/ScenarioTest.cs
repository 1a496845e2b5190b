using System.Collections.Generic;
using System.Linq;
using MelsaVia;
using UnityEngine;

namespace Tests.Scenario
{
	/// <summary>Writes a script of rows and plays it on a processor made by the Device.</summary>
	public abstract class ScenarioTest : EngineTest
	{
		protected ScenarioTest()
		{
			// This test's files come before those of scenes loaded by earlier tests.
			Resources.roots.Remove(resources);
			Resources.roots.Insert(0, resources);
		}

		/// <summary>One row: the command and its parameters as key, value pairs (each a literal value).</summary>
		protected static string Row(string command, params string[] pairs)
		{
			var parts = new List<string> { "\"command\":\"" + command + "\"" };
			for (int i = 0; i < pairs.Length; i += 2)
			{
				parts.Add("\"" + pairs[i] + "\":{\"value\":\"" + pairs[i + 1] + "\"}");
			}
			return "{" + string.Join(",", parts) + "}";
		}

		protected void WriteScript(string path, params string[] rows)
		{
			WriteResource(path + ".json", "[" + string.Join(",", rows) + "]");
		}

		/// <summary>Writes the rows as adv/test, loads and starts them, and runs one frame.</summary>
		protected Processor Play(params string[] rows)
		{
			WriteScript("adv/test", rows);
			Processor processor = Device.CreateInstance("adv", "test");
			var load = processor.LoadAsset();
			while (load.MoveNext())
			{
			}
			processor.StartScenario();
			Host.Step();
			return processor;
		}

		protected static T Get<T>(Processor processor, string name) where T : class
		{
			return processor.GetInstance<T>(name);
		}

		/// <summary>Taps the processor's screen and runs frames until nothing is pending.</summary>
		protected static void Tap(Processor processor)
		{
			processor.root.SendMessage("OnClick");
			Host.RunUntil(() => !Host.IsPending, 300);
		}
	}
}
