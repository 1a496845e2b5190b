using System;

/// <summary>
/// The event life (ららライフ) as the screens show it: the points held of the full count and the
/// time until the next point comes back.
/// </summary>
public class EventLifeInfo
{
	public int life;
	public int maxLife;
	public TimeSpan timeToRecover;

	public string ToLifeString()
	{
		return string.Format("{0}/{1}", life, maxLife);
	}

	/// <summary>
	/// Empty when the life is full.
	/// </summary>
	public string ToTimeString()
	{
		if (life >= maxLife)
		{
			return string.Empty;
		}
		return string.Format("{0:D2}:{1:D2}", (int)timeToRecover.TotalMinutes, timeToRecover.Seconds);
	}
}
