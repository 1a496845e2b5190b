using UnityEngine;

namespace GGLVendor
{
	/// <summary>
	/// The plugin's log: debug lines only after initialize has found a debug build, errors always.
	/// </summary>
	public static class GGLLog
	{
		static bool mIsDebugBuild = false;

		public static void initialize()
		{
			mIsDebugBuild = Debug.isDebugBuild;
		}

		public static bool isDebugBuild()
		{
			return mIsDebugBuild;
		}

		public static void d(string message)
		{
			if (mIsDebugBuild) { Debug.Log(message); }
		}

		public static void e(string message)
		{
			Debug.LogError(message);
		}
	}
}
