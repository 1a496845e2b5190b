using Aries.Http;
using UnityEngine;

namespace Magic
{
	public static class MagicMsgPackDataAPI
	{
		/// <summary>
		/// Reports a logical error the caller does not handle itself; the caller's state does not
		/// move on.
		/// </summary>
		public static void DefaultOnLogicalErrorHandler(TelvonexResError error)
		{
			Debug.LogError("Logical error " + error.code);
		}
	}
}
