namespace MelsaVia
{
	/// <summary>
	/// The overlay of a tutorial battle.
	/// </summary>
	public class TutorialBattleObject : ScenarioObject
	{
	}
}
