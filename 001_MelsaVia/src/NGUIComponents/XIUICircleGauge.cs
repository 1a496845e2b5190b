using UnityEngine;

namespace NGUIComponents
{
	/// <summary>
	/// Gauge drawn by the UISprite on its object.
	/// </summary>
	public class XIUICircleGauge : MonoBehaviour
	{
		public UISprite Target
		{
			get { return GetComponent<UISprite>(); }
		}
	}
}
