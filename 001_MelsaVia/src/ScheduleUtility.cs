using System;
using System.Collections.Generic;
using Aries.Client.NGUIComponents;
using LANVETIALib;

/// <summary>
/// Schedules of the master data. openAt and closeAt are unix seconds; a schedule with a period is
/// open only in its windows: one starts every interval hours from openAt and lasts period hours
/// (both ends inclusive). All times are UTC.
/// </summary>
public static class ScheduleUtility
{
	/// <summary>
	/// A countdown in its largest unit; an empty unit shows nothing.
	/// </summary>
	public class LimitTime
	{
		public int limitNum;
		public string limitUnit = string.Empty;
	}

	public static bool IsTimeInSchedule(DateTime now, MasterSchedule.Param schedule)
	{
		return getLimitTimeStamp(GetUnixTime(now), schedule) != null;
	}

	/// <summary>
	/// False for an id the Schedule table lacks.
	/// </summary>
	public static bool IsTimeInSchedule(DateTime now, int masterScheduleId)
	{
		MasterSchedule.Param schedule;
		return Schedules().TryGetValue(masterScheduleId, out schedule) && IsTimeInSchedule(now, schedule);
	}

	public static bool isMultipleSchedule(MasterSchedule.Param schedule)
	{
		return !string.IsNullOrEmpty(schedule.multipleScheduleIds);
	}

	/// <summary>
	/// The first of the listed schedules open now, or null.
	/// </summary>
	public static MasterSchedule.Param GetActiveMultipleSchedule(DateTime now, string multipleScheduleIds)
	{
		foreach (int id in TextUtility.CommaSeparatedToIntArray(multipleScheduleIds))
		{
			MasterSchedule.Param schedule;
			if (Schedules().TryGetValue(id, out schedule) && IsTimeInSchedule(now, schedule))
			{
				return schedule;
			}
		}
		return null;
	}

	/// <summary>
	/// The end of the window open now; null when none is.
	/// </summary>
	public static DateTime? getLimitTimeStamp(DateTime now, MasterSchedule.Param schedule)
	{
		long? limit = getLimitTimeStamp(GetUnixTime(now), schedule);
		return limit == null ? (DateTime?)null : FromUnixTime(limit.Value);
	}

	public static long? getLimitTimeStamp(long now, MasterSchedule.Param schedule)
	{
		long closeAt = long.Parse(schedule.closeAt);
		if (now < long.Parse(schedule.openAt) || closeAt < now)
		{
			return null;
		}
		if (schedule.period == 0)
		{
			return closeAt;
		}
		long end = GetPeriodOpenAt(FromUnixTime(now), schedule) + (int)(3600 * schedule.period) - 1;
		return now <= end ? Math.Min(end, closeAt) : (long?)null;
	}

	/// <summary>
	/// The start of the latest window begun by now (openAt for a schedule with no period).
	/// </summary>
	public static long GetPeriodOpenAt(DateTime now, MasterSchedule.Param schedule)
	{
		long openAt = long.Parse(schedule.openAt);
		long interval = 3600L * schedule.interval;
		if (schedule.period == 0 || interval <= 0)
		{
			return openAt;
		}
		return openAt + (GetUnixTime(now) - openAt) / interval * interval;
	}

	public static LimitTime createLimitTimeFromSeconds(long seconds)
	{
		LimitTime limit = new LimitTime();
		if (seconds >= 86400)
		{
			limit.limitNum = (int)(seconds / 86400);
			limit.limitUnit = "日";
		}
		else if (seconds >= 3600)
		{
			limit.limitNum = (int)(seconds / 3600);
			limit.limitUnit = "時間";
		}
		else if (seconds >= 60)
		{
			limit.limitNum = (int)(seconds / 60);
			limit.limitUnit = "分";
		}
		else if (seconds > 0)
		{
			limit.limitNum = (int)seconds;
			limit.limitUnit = "秒";
		}
		return limit;
	}

	public static long GetUnixTime(DateTime time)
	{
		return (long)(time - DateTime.UnixEpoch).TotalSeconds;
	}

	public static DateTime FromUnixTime(long unixTime)
	{
		return DateTime.UnixEpoch.AddSeconds(unixTime);
	}

	private static Dictionary<int, MasterSchedule.Param> Schedules()
	{
		return InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule;
	}
}
