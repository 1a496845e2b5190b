using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tests.Views
{
	/// <summary>Opens views in scenes built in code (a scene's roots may name view prefabs) and collects the log.</summary>
	public abstract class ViewTest : EngineTest
	{
		protected readonly List<string> log = new List<string>();

		protected ViewTest() { Debug.output = log.Add; }

		public override void Dispose()
		{
			Debug.output = Console.WriteLine;
			base.Dispose();
		}

		/// <summary>Makes the scene live and runs it until nothing is pending, as the host does.</summary>
		protected static void Open(string scene)
		{
			foreach (var go in Prefab.Load(scene)) Host.Activate(go);
			Settle();
		}
	}
}
