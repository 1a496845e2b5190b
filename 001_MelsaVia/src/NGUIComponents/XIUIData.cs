using UnityEngine;

namespace NGUIComponents
{
	/// <summary>
	/// Base of the MagicUIGroup holders: a group of widget references, cloned as a row template.
	/// </summary>
	public class XIUIData : MonoBehaviour
	{
	}
}
