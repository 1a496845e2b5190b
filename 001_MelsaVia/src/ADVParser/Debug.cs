namespace ADVParser
{
	/// <summary>
	/// The script reader's log, written to the engine's log.
	/// </summary>
	public static class Debug
	{
		public static void LogWarning(string message)
		{
			UnityEngine.Debug.LogWarning(message);
		}
	}
}
