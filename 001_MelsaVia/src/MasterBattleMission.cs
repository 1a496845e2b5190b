/*
 * Holds the battle mission table's rows, each tying a battle id and a schedule id to a mission id
 * kept as text. MasterLoader builds it from a JSON resource or leaves it empty.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// BattleMission table, with the columns the game reads.
/// </summary>
[System.Serializable]
public class MasterBattleMission
{
	public MasterBattleMission()
		:base()
	{
		param = new List<Param>();
	}
	public MasterBattleMission (SerializationInfo info, StreamingContext context)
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
			masterBattleId = (int)info.GetValue("masterBattleId", typeof(int));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			// Asked for as a string, a JSON number 12 is turned into the text "12" by the
			// converter rather than failing.
			masterBattleMissionId = (string)info.GetValue("masterBattleMissionId", typeof(string));
		}

		public int masterBattleId {get; private set;}
		public int masterScheduleId {get; private set;}
		public string masterBattleMissionId {get; private set;}
	}
}
