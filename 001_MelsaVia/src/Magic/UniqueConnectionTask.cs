using System.Collections.Generic;
using Aries.Http;
using UnityEngine;

namespace Magic
{
	/// <summary>
	/// A server call of the game: Init builds its connections, which ConnectionTaskRunner sends in
	/// order; each connection's handler writes the store and then calls the caller back.
	/// </summary>
	public abstract class UniqueConnectionTask
	{
		protected List<Connection> connections;

		private bool failed;

		/// <summary>
		/// True from Run until the last reply is handled or the task fails.
		/// </summary>
		public bool IsWorking { get; private set; }

		public abstract void Init();

		/// <summary>
		/// The fatal path (a null response, data that cannot be): reports the message and sends
		/// nothing more of this task. The caller's callback is not called.
		/// </summary>
		protected void OnApplicationError(string message)
		{
			Debug.LogError(message);
			failed = true;
		}

		internal void Start()
		{
			IsWorking = true;
			Send(0);
		}

		private void Send(int index)
		{
			if (failed || index >= connections.Count)
			{
				IsWorking = false;
				return;
			}
			connections[index].Send(OnApplicationError, () => Send(index + 1));
		}
	}
}
