namespace MelsaVia
{
	/// <summary>
	/// The battle screen's controls shown during a talk session.
	/// </summary>
	public class BattleUIObject : ScenarioObject
	{
	}
}
