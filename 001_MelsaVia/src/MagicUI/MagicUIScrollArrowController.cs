using UnityEngine;

namespace MagicUI
{
	/// <summary>
	/// A scrolled row of items with an arrow at either end; centerOnChild sits on the row (the grid
	/// that holds the items) and scrBar is its scroll bar.
	/// </summary>
	public class MagicUIScrollArrowController : MonoBehaviour
	{
		public UICenterOnChild centerOnChild;

		public GameObject cursolFirst;

		public GameObject cursolLast;

		public UIProgressBar scrBar;

		/// <summary>
		/// Centres the row on its index-th item; centerOnChild tells its onCenter.
		/// </summary>
		public void CenterOn(int index)
		{
			centerOnChild.CenterOn(centerOnChild.transform.GetChild(index));
		}

		/// <summary>
		/// Scrolls the row so that its index-th item is in view, without centring on it.
		/// </summary>
		public void RepositionOn(int index)
		{
			int last = centerOnChild.transform.childCount - 1;
			scrBar.value = last > 0 ? Mathf.Clamp01((float)index / last) : 0f;
		}
	}
}
