namespace MelsaVia
{
	/// <summary>
	/// A player of sound effects.
	/// </summary>
	public class SoundPlayerSEObject : ScenarioObject
	{
	}
}
