/*
 * Holds the schedule table's rows: an id, open and close times kept as raw strings, a period, an
 * interval and a string of further schedule ids that is not split here. MasterLoader fills it or
 * leaves it empty.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Schedule table, with the columns the game reads.
/// </summary>
[System.Serializable]
public class MasterSchedule
{
	public MasterSchedule()
		:base()
	{
		param = new List<Param>();
	}
	public MasterSchedule (SerializationInfo info, StreamingContext context)
		:base()
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param {get; private set;}

	[System.Serializable]
	public class Param
	{
		public Param()
		{
		}
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			openAt = (string)info.GetValue("openAt", typeof(string));
			closeAt = (string)info.GetValue("closeAt", typeof(string));
			// JSON 2 reaches this as a long and 1.5 as a double. Because typeof(float) is passed,
			// the converter turns either into a float, so 2 gives 2f.
			period = (float)info.GetValue("period", typeof(float));
			interval = (int)info.GetValue("interval", typeof(int));
			multipleScheduleIds = (string)info.GetValue("multipleScheduleIds", typeof(string));
		}

		public int masterScheduleId {get; private set;}
		public string openAt {get; private set;}
		public string closeAt {get; private set;}
		public float period {get; private set;}
		public int interval {get; private set;}
		public string multipleScheduleIds {get; private set;}
	}
}
