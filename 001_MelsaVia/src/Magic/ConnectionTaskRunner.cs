namespace Magic
{
	/// <summary>
	/// Runs server tasks.
	/// </summary>
	public static class ConnectionTaskRunner
	{
		/// <summary>
		/// Builds the task's connections and sends them; returns at once, the callbacks come in
		/// later frames on the loop's thread.
		/// </summary>
		public static void Run(UniqueConnectionTask task)
		{
			task.Init();
			task.Start();
		}
	}
}
