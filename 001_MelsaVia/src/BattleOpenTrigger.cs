/// <summary>
/// MasterBattleOpenTrigger.Param.triggerType values, as the quest list reads them: 0 none, 1 a
/// cleared battle, 2 a cleared adventure.
/// </summary>
public static class BattleOpenTrigger
{
	public enum TriggerType
	{
		None,
		QuestClear,
		AdventureClear,
	}
}
