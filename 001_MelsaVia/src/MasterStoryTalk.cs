/// <summary>
/// Story talk table: the triggers that unlock a talk.
/// </summary>
public class MasterStoryTalk
{
	public enum UnlockTrigger
	{
		storySelectEvent,
	}
}
