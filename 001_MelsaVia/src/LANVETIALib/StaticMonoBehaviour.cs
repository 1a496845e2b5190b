using UnityEngine;

namespace LANVETIALib
{
	/// <summary>
	/// Scene singleton: the live instance of T in the scene, or null when there is none.
	/// </summary>
	public class StaticMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = Object.FindObjectOfType<T>();
				}
				return instance;
			}
		}
	}
}
