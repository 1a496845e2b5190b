using UnityEngine;

namespace Aries.Common
{
	/// <summary>
	/// Singleton of a MonoBehaviour: Instance finds the live T, or creates one on its own object, as
	/// the persistent singletons of LANVETIALib do.
	/// </summary>
	public class SingletonMonoBehaviour<T> : LANVETIALib.InvariablyStaticMonoBehaviour<T> where T : MonoBehaviour
	{
		public static T GetInstance()
		{
			return Instance;
		}
	}
}
