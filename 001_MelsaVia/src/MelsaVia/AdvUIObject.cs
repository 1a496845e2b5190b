namespace MelsaVia
{
	/// <summary>
	/// The adventure screen's controls: a tap on it turns auto mode on or off.
	/// </summary>
	public class AdvUIObject : ScenarioObject
	{
		void OnClick()
		{
			processor.playMode = processor.playMode == MelsaViaPlayMode.Auto ? MelsaViaPlayMode.Manual : MelsaViaPlayMode.Auto;
		}
	}
}
