using UnityEngine;

namespace NGUIComponents
{
	/// <summary>
	/// Text of the UILabel on the same object (added if the prefab has none).
	/// </summary>
	public class XIUIText : MonoBehaviour
	{
		private UILabel label;

		public UILabel Label
		{
			get
			{
				if (label == null)
				{
					label = GetComponent<UILabel>() ?? gameObject.AddComponent<UILabel>();
				}
				return label;
			}
		}

		public string Text
		{
			get { return Label.text; }
			set { Label.text = value; }
		}

		public int Num
		{
			set { Text = value.ToString(); }
		}
	}
}
