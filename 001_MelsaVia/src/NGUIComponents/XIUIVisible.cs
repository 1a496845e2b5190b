using UnityEngine;

namespace NGUIComponents
{
	/// <summary>
	/// Shows or hides its object.
	/// </summary>
	public class XIUIVisible : MonoBehaviour
	{
		public bool IsVisible
		{
			get { return gameObject.activeSelf; }
			set { gameObject.SetActive(value); }
		}
	}
}
