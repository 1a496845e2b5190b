namespace Magic
{
	/// <summary>
	/// The state of the adventure started.
	/// </summary>
	public class AdventureStartResponse : MagicResBase
	{
		public DataAdventureState dataAdventureState;
	}
}
