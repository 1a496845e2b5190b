using System.Collections.Generic;

namespace Aries.Common
{
	/// <summary>
	/// The client's cache of server data: a model is kept under the compile-time type it is set
	/// as, or under an explicit key. Setting null clears it; a missing model reads as null.
	/// </summary>
	public class MemoryDataStore : SingletonMonoBehaviour<MemoryDataStore>
	{
		private readonly Dictionary<object, object> models = new Dictionary<object, object>();

		public T GetModel<T>()
		{
			return Get<T>(typeof(T));
		}

		public T GetModel<T>(string key)
		{
			return Get<T>(key);
		}

		public void SetModel<T>(T value)
		{
			models[typeof(T)] = value;
		}

		public void SetModel<T>(string key, T value)
		{
			models[key] = value;
		}

		private T Get<T>(object key)
		{
			object value;
			if (models.TryGetValue(key, out value) && value is T)
			{
				return (T)value;
			}
			return default(T);
		}
	}
}
