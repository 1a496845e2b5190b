using UnityEngine;

namespace NGUIComponents
{
	/// <summary>
	/// Area whose drags scroll a scroll view; no member of it is used.
	/// </summary>
	public class XIUIDragScrollView : MonoBehaviour
	{
	}
}
