/// <summary>
/// Runs the characters' talk sessions; none starts while a lock flag is held.
/// </summary>
public class TalkSessionManager : LANVETIALib.InvariablyStaticMonoBehaviour<TalkSessionManager>
{
	private int lockCount;

	public bool isTalkSessionLocked
	{
		get { return lockCount > 0; }
	}

	public LockObject CreateTalkSessionLockFlag()
	{
		lockCount++;
		return new LockObject(() => lockCount--);
	}
}
