using System;
using System.Collections.Generic;
using System.IO;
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

		public virtual void Dispose()
		{
			UnityEngine.Host.Reset();
			UnityEngine.Resources.roots.Remove(resources);
			Directory.Delete(Path.GetDirectoryName(resources), true);
		}
	}
}
