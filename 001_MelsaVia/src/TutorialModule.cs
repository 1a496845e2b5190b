using System;

/// <summary>
/// A screen's tutorial: while a step runs (isRunTutorial) the taps the step allows go through
/// AddEvent.
/// </summary>
public class TutorialModule
{
	/// <summary>
	/// Tutorials that guide the player to one screen.
	/// </summary>
	public enum SpecialTutorialMasterId
	{
		None,
		GuideToDressEnhance,
		GuideToDressNote,
	}

	public bool isRunTutorial { get; set; }

	/// <summary>
	/// Wraps a tap of the step so that it runs only while the step runs.
	/// </summary>
	public Action AddEvent(Action action, string tapNext = null)
	{
		return () =>
		{
			if (isRunTutorial)
			{
				action();
			}
		};
	}
}
