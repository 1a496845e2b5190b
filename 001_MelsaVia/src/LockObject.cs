using System;

/// <summary>
/// A held lock; Dispose releases it, once.
/// </summary>
public class LockObject : IDisposable
{
	private Action release;

	public LockObject(Action release)
	{
		this.release = release;
	}

	public void Dispose()
	{
		if (release != null)
		{
			Action action = release;
			release = null;
			action();
		}
	}
}
