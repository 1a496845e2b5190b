using UnityEngine;

namespace Tests.Flow
{
	/// <summary>Runs scenes holding state machines; the view root GameUIRoot is always there.</summary>
	public abstract class FlowTest : EngineTest
	{
		protected const string ViewRoot = """{ "name": "GameUIRoot", "components": [ { "type": "MagicViewManager" } ] }""";

		/// <summary>Makes the scene's roots live; the first frame starts the top state machines.</summary>
		protected static void Load(string scene)
		{
			foreach (var go in Prefab.Load(scene)) Host.Activate(go);
		}
	}
}
