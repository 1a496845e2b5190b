using UnityEngine;

namespace Aries.Common
{
	/// <summary>
	/// Singleton of a MonoBehaviour: Instance finds the live T, or creates one on its own object.
	/// </summary>
	public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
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
				if (instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					Object.DontDestroyOnLoad(go);
					instance = go.AddComponent<T>();
				}
				return instance;
			}
		}

		public static T GetInstance()
		{
			return Instance;
		}
	}
}
