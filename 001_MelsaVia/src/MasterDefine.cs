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

	/// <summary>
	/// Codes of the server's logical errors.
	/// </summary>
	public enum ErrorCode
	{
		/// <summary>
		/// The world's event is over (or not held).
		/// </summary>
		Event_EventEndError = 4,
	}

	public static class CategoryRank
	{
		/// <summary>
		/// The world select tabs.
		/// </summary>
		public enum Category
		{
			Normal,
		}
	}

	public static class MasterQuest
	{
		/// <summary>
		/// Same numbers as the quest table's questType.
		/// </summary>
		public enum QuestType
		{
			Battle,
			Adv,
		}
	}

	public static class MasterStoryDifficulty
	{
		/// <summary>
		/// Same numbers as the battle table's difficultyType (global MasterStoryDifficulty.DifficultyType).
		/// </summary>
		public enum DifficultyType
		{
			Normal,
			Hard,
		}
	}

	public static class MasterBattleStartCondition
	{
		/// <summary>
		/// Same numbers as the start condition table's conditionType.
		/// </summary>
		public enum ConditionType
		{
			Item = 1,
			KeyItem = 2,
		}
	}

	public static class MasterEventRankingReward
	{
		/// <summary>
		/// Same numbers as the ranking reward table's rewardType: the raid defeat counts per boss type.
		/// </summary>
		public enum RewardType
		{
			RaidNormalCount = 1,
			RaidStrongCount = 2,
			RaidRareCount = 3,
		}
	}
}
