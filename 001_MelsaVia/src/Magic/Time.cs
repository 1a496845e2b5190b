using System;

namespace Magic
{
	/// <summary>
	/// The game's clock, in UTC like the server's times and ScheduleUtility.FromUnixTime.
	/// </summary>
	public static class Time
	{
		public static DateTime GetCurrentTime()
		{
			return DateTime.UtcNow;
		}

		public static long GetCurrentUnixTime()
		{
			return ScheduleUtility.GetUnixTime(GetCurrentTime());
		}
	}
}
