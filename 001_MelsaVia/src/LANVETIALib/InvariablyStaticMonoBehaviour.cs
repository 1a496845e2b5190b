using UnityEngine;

namespace LANVETIALib
{
	/// <summary>
	/// Persistent singleton: Instance finds the live T, or creates one on its own object that
	/// survives scene loads. isInstanceNull asks without creating.
	/// </summary>
	public class InvariablyStaticMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T instance;

		public static bool isInstanceNull
		{
			get
			{
				if (instance == null)
				{
					instance = Object.FindObjectOfType<T>();
				}
				return instance == null;
			}
		}

		public static T Instance
		{
			get
			{
				if (isInstanceNull)
				{
					GameObject go = new GameObject(typeof(T).Name);
					Object.DontDestroyOnLoad(go);
					instance = go.AddComponent<T>();
				}
				return instance;
			}
		}
	}
}
