using UnityEngine;

namespace MagicUI
{
	/// <summary>
	/// Sound settings of a view; no member of it is used.
	/// </summary>
	public class MagicUISoundController : MonoBehaviour
	{
	}
}
