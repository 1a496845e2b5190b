namespace MelsaVia
{
	/// <summary>
	/// A player of music effects (short jingles).
	/// </summary>
	public class SoundPlayerMEObject : ScenarioObject
	{
	}
}
