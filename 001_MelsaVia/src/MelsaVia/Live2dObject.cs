namespace MelsaVia
{
	/// <summary>
	/// A Live2D character on the scenario screen.
	/// </summary>
	public class Live2dObject : ScenarioObject
	{
	}
}
