namespace Magic
{
	/// <summary>
	/// The app's version: the game assembly's version.
	/// </summary>
	public static class Version
	{
		public static readonly string identifier = typeof(Version).Assembly.GetName().Version.ToString();
	}
}
