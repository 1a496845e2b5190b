/// <summary>
/// Values of the master data and the server's results.
/// </summary>
public static class MasterDefine
{
	public enum BattleResultType
	{
		WIN,
		LOSE,
	}

	public static class MasterWorld
	{
		/// <summary>
		/// Same numbers as the world table's eventType (global MasterWorld.EventType).
		/// </summary>
		public enum EventType
		{
			Ranking = 2,
			Raid = 3,
		}
	}
}
