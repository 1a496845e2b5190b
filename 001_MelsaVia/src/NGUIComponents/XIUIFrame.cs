using UnityEngine;

namespace NGUIComponents
{
	/// <summary>
	/// Sprite frame chosen by number.
	/// </summary>
	public class XIUIFrame : MonoBehaviour
	{
		[SerializeField] private int num;

		public int Num
		{
			get { return num; }
			set { num = value; }
		}
	}
}
