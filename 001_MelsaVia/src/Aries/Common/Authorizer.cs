namespace Aries.Common
{
	/// <summary>
	/// The signed-in player.
	/// </summary>
	public static class Authorizer
	{
		/// <summary>
		/// The player's user id (XUID) as a decimal string, saved at sign-in.
		/// </summary>
		public static string savedXuid { get; set; }
	}
}
