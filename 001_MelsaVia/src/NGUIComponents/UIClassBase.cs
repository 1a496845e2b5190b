using System;
using UnityEngine;

namespace NGUIComponents
{
	/// <summary>
	/// Base of every view: the root behaviour of a view prefab, added by a state and removed again.
	/// </summary>
	public class UIClassBase : MonoBehaviour
	{
		/// <summary>
		/// Run when the view is destroyed.
		/// </summary>
		public Action destroyActions;

		/// <summary>
		/// Takes the view off the screen; its object is destroyed at the end of the frame.
		/// </summary>
		public void Remove()
		{
			Destroy(gameObject);
		}

		private void OnDestroy()
		{
			if (destroyActions != null)
			{
				destroyActions();
			}
		}
	}
}
