using System;

namespace Magic
{
	public static class GlobalDefine
	{
		/// <summary>
		/// The server's base (the GAME_SERVER_URL setting, else https:// and the configured domain)
		/// followed by the path.
		/// </summary>
		public static string CreateConnectionApiUrl(string pathAndQuery)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(server))
			{
				server = "https://" + new ApplicationData().serverDomain;
			}
			return server + pathAndQuery;
		}
	}
}
