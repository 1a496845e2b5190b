/*
 * Holds the world table's rows: a world id, its schedule and event-start schedule ids, an event
 * type number, and the battle and adventure ids named as display triggers. MasterLoader fills it
 * or leaves it empty, and indexes it by masterWorldId.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// World table, with the columns the game reads.
/// </summary>
[System.Serializable]
public class MasterWorld
{
	public MasterWorld()
		:base()
	{
		param = new List<Param>();
	}
	public MasterWorld (SerializationInfo info, StreamingContext context)
		:base()
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param {get; private set;}

	/// <summary>
	/// Numbered from 0 by order, so Ranking is 2 and Raid 3, matching the explicit values in
	/// MasterDefine.MasterWorld.EventType.
	/// </summary>
	public enum EventType
	{
		SCHEDULE,
		MAIN_STORY,
		Ranking,
		Raid,
	}

	[System.Serializable]
	public class Param
	{
		public Param()
		{
		}
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterWorldId = (int)info.GetValue("masterWorldId", typeof(int));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			eventStartMasterScheduleId = (int)info.GetValue("eventStartMasterScheduleId", typeof(int));
			eventType = (int)info.GetValue("eventType", typeof(int));
			displayTriggerMasterBattleId = (int)info.GetValue("displayTriggerMasterBattleId", typeof(int));
			// This key must keep its spelling, since it is the JSON column name the value is read
			// by.
			displayTriggerMasterAdeventureId = (int)info.GetValue("displayTriggerMasterAdeventureId", typeof(int));
		}

		public int masterWorldId {get; private set;}
		public int masterScheduleId {get; private set;}
		public int eventStartMasterScheduleId {get; private set;}
		public int eventType {get; private set;}
		public int displayTriggerMasterBattleId {get; private set;}
		public int displayTriggerMasterAdeventureId {get; private set;}
	}
}
