using System;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace Aries.Http
{
	/// <summary>
	/// One HTTP POST of a task. Send posts the body on a worker thread; the reply, or the failure,
	/// is handled on the loop's thread in a later frame, and then the task goes on.
	/// </summary>
	public class Connection
	{
		private static readonly HttpClient client = new HttpClient();

		private readonly string url;
		private readonly byte[] body;
		private readonly Action<int, byte[]> onReply;
		private readonly Action<string> onError;

		public Connection(string url, byte[] body, Action<int, byte[]> onReply, Action<string> onError)
		{
			this.url = url;
			this.body = body;
			this.onReply = onReply;
			this.onError = onError;
		}

		/// <summary>
		/// Sends the request. A failed request goes to the connection's own error handler, else to
		/// onFailed; onDone runs after the reply or the failure is handled.
		/// </summary>
		public void Send(Action<string> onFailed, Action onDone)
		{
			Host.BeginWork();
			Task.Run(async () =>
			{
				Action handle;
				try
				{
					using (HttpResponseMessage response = await client.PostAsync(url, new ByteArrayContent(body)))
					{
						int status = (int)response.StatusCode;
						byte[] reply = await response.Content.ReadAsByteArrayAsync();
						handle = () => onReply(status, reply);
					}
				}
				catch (Exception e)
				{
					handle = () => (onError ?? onFailed)(e.Message + " " + url);
				}
				Host.Post(() =>
				{
					try
					{
						handle();
					}
					finally
					{
						onDone();
					}
				});
				Host.EndWork();
			});
		}
	}
}
