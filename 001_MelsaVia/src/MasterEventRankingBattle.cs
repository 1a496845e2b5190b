//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Like the other tables it holds rows in one list, but it declares no base type, so :base() only
/// runs object's constructor.
/// </summary>
[System.Serializable]
public class MasterEventRankingBattle
{
	public MasterEventRankingBattle()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Copies the stored array into a new list, so changes to param never touch the deserialized
	/// array.
	/// </summary>
	public MasterEventRankingBattle (SerializationInfo info, StreamingContext context)
		:base()
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	/// <summary>
	/// The private setter keeps the list reference fixed after construction, while the rows
	/// themselves can still be added or removed through the getter.
	/// </summary>
	public List<Param> param {get; private set;}

	public new void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}

	[System.Serializable]
	public class Param
	{
		public Param()
		{
		}
		/// <summary>
		/// Reads nineteen ints by key. Every one must have a matching AddValue in GetObjectData, or
		/// deserializing a written object throws for the missing name.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterEventRankingBattleId = (int)info.GetValue("masterEventRankingBattleId", typeof(int));
			masterBattleId = (int)info.GetValue("masterBattleId", typeof(int));
			masterQuestId = (int)info.GetValue("masterQuestId", typeof(int));
			eventRankingBattleType = (int)info.GetValue("eventRankingBattleType", typeof(int));
			addPoint = (int)info.GetValue("addPoint", typeof(int));
			// The five time and time-add-point pairs are read one by one. Nothing here requires
			// time1 through time5 to be in any order or non-zero.
			time1 = (int)info.GetValue("time1", typeof(int));
			time1AddPoint = (int)info.GetValue("time1AddPoint", typeof(int));
			time2 = (int)info.GetValue("time2", typeof(int));
			time2AddPoint = (int)info.GetValue("time2AddPoint", typeof(int));
			time3 = (int)info.GetValue("time3", typeof(int));
			time3AddPoint = (int)info.GetValue("time3AddPoint", typeof(int));
			time4 = (int)info.GetValue("time4", typeof(int));
			time4AddPoint = (int)info.GetValue("time4AddPoint", typeof(int));
			time5 = (int)info.GetValue("time5", typeof(int));
			time5AddPoint = (int)info.GetValue("time5AddPoint", typeof(int));
			// masterEventTimeScoreId has the same name as the id field of
			// MasterEventTimeScore.Param, but it is kept here as a bare int and is not looked up.
			masterEventTimeScoreId = (int)info.GetValue("masterEventTimeScoreId", typeof(int));
			// The three mission ids follow the name of
			// MasterEventMission.Param.masterEventMissionId and are stored independently.
			// Duplicates or zeros are accepted as they are.
			masterEventMissionId1 = (int)info.GetValue("masterEventMissionId1", typeof(int));
			masterEventMissionId2 = (int)info.GetValue("masterEventMissionId2", typeof(int));
			masterEventMissionId3 = (int)info.GetValue("masterEventMissionId3", typeof(int));
		}

		public int masterEventRankingBattleId {get; private set;}
		public int masterBattleId {get; private set;}
		public int masterQuestId {get; private set;}
		public int eventRankingBattleType {get; private set;}
		public int addPoint {get; private set;}
		public int time1 {get; private set;}
		public int time1AddPoint {get; private set;}
		public int time2 {get; private set;}
		public int time2AddPoint {get; private set;}
		public int time3 {get; private set;}
		public int time3AddPoint {get; private set;}
		public int time4 {get; private set;}
		public int time4AddPoint {get; private set;}
		public int time5 {get; private set;}
		public int time5AddPoint {get; private set;}
		public int masterEventTimeScoreId {get; private set;}
		public int masterEventMissionId1 {get; private set;}
		public int masterEventMissionId2 {get; private set;}
		public int masterEventMissionId3 {get; private set;}

		/// <summary>
		/// Writes all nineteen keys under the names the constructor reads. Adding or removing a
		/// field needs the same change in both places.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterEventRankingBattleId", masterEventRankingBattleId);
			info.AddValue("masterBattleId", masterBattleId);
			info.AddValue("masterQuestId", masterQuestId);
			info.AddValue("eventRankingBattleType", eventRankingBattleType);
			info.AddValue("addPoint", addPoint);
			info.AddValue("time1", time1);
			info.AddValue("time1AddPoint", time1AddPoint);
			info.AddValue("time2", time2);
			info.AddValue("time2AddPoint", time2AddPoint);
			info.AddValue("time3", time3);
			info.AddValue("time3AddPoint", time3AddPoint);
			info.AddValue("time4", time4);
			info.AddValue("time4AddPoint", time4AddPoint);
			info.AddValue("time5", time5);
			info.AddValue("time5AddPoint", time5AddPoint);
			info.AddValue("masterEventTimeScoreId", masterEventTimeScoreId);
			info.AddValue("masterEventMissionId1", masterEventMissionId1);
			info.AddValue("masterEventMissionId2", masterEventMissionId2);
			info.AddValue("masterEventMissionId3", masterEventMissionId3);
		}
	}
}
