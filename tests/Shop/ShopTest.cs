using System;
using System.IO;
using System.Linq;
using Arbor;
using UnityEngine;

namespace Tests.Shop
{
	/// <summary>
	/// Runs the start example's shop scene, master rows and player state as the host does, against the
	/// game-server and billing stand-ins.
	/// </summary>
	public abstract class ShopTest : Tests.Server.ServerTest
	{
		static readonly string start = Path.Combine(AppContext.BaseDirectory, "../../../../start");
		static readonly string startResources = Path.GetFullPath(Path.Combine(start, "Resources"));

		protected ShopTest()
		{
			Billing.PaymentPlugin.Register();
			UnityEngine.Resources.roots.Add(startResources);
			server = Start.Program.StartGameServer(startResources);
		}

		/// <summary>Loads the scene with its top machine starting in state and runs it until the screen settles.</summary>
		protected static void Open(string state)
		{
			GameObject[] roots = Prefab.Load(File.ReadAllText(Path.Combine(start, "ShopScene.json")));
			roots.Single(x => x.name == "Flow").GetComponent<ArborFSM>().startStateName = state;
			foreach (var go in roots) Host.Activate(go);
			Settle();
		}

		public override void Dispose()
		{
			UnityEngine.Resources.roots.Remove(startResources);
			base.Dispose();
		}
	}
}
