using UnityEngine;

namespace MagicUI
{
	/// <summary>
	/// Lays its children side by side, centred on itself, by their widgets' widths.
	/// </summary>
	public class MagicUICentering : MonoBehaviour
	{
		public void Centering()
		{
			float total = 0f;
			foreach (Transform child in transform)
			{
				total += Width(child);
			}
			float x = -total / 2f;
			foreach (Transform child in transform)
			{
				float width = Width(child);
				child.localPosition = new Vector3(x + width / 2f, child.localPosition.y, child.localPosition.z);
				x += width;
			}
		}

		private static float Width(Transform child)
		{
			UIWidget widget = child.GetComponent<UIWidget>();
			return widget != null && child.gameObject.activeSelf ? widget.width : 0f;
		}
	}
}
