using System;
using System.Collections;

namespace MelsaVia
{
	/// <summary>
	/// Makes the coroutine that loads a scenario's asset at the path and hands it on.
	/// </summary>
	public delegate IEnumerator ScenarioAsyncAssetLoaderFactory(string path, Action<UnityEngine.Object> onLoaded);
}
