using UnityEngine;

namespace NGUIComponents
{
	/// <summary>
	/// Button with a normal and a pressed frame; a disabled button shows the pressed frame and takes no taps.
	/// </summary>
	public class XIUIFrameButton : MonoBehaviour
	{
		[SerializeField] private bool isEnabled = true;

		public bool IsEnabled
		{
			get { return isEnabled; }
			set
			{
				isEnabled = value;
				UIButton button = GetComponent<UIButton>();
				if (button != null)
				{
					button.enabled = value;
				}
			}
		}
	}
}
