using Aries.Http;
using UnityEngine;

namespace Magic
{
	public static class MagicMsgPackDataAPI
	{
		/// <summary>
		/// Reports a logical error the caller does not handle itself in the system error dialog; the
		/// caller's state does not move on.
		/// </summary>
		public static void DefaultOnLogicalErrorHandler(TelvonexResError error)
		{
			Debug.LogError("Logical error " + error.code);
			if (MagicViewManager.Instance != null)
			{
				MagicViewManager.Instance.dialogManager.ShowError(string.Empty, "エラーが発生しました。(" + error.code + ")", null);
			}
		}
	}
}
