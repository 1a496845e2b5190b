//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Wraps a list of raid rows. The list is filled only by the deserialization constructor or by
/// callers through the param getter.
/// </summary>
[System.Serializable]
public class MasterEventRaid:IMaster<MasterEventRaid.Param>
{
	public MasterEventRaid()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Copies the stored Param[] into a new list, so the list does not share storage with the array
	/// GetValue returned. A missing "param" key makes GetValue throw.
	/// </summary>
	public MasterEventRaid (SerializationInfo info, StreamingContext context)
		:base()
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	/// <summary>
	/// The private setter fixes which list object param points to, but callers can still Add,
	/// Remove or clear rows through the getter.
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
		/// Reads fourteen ints by key. Each key must match the one GetObjectData writes, or a round
		/// trip throws for the missing name.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterEventRaidId = (int)info.GetValue("masterEventRaidId", typeof(int));
			masterWorldId = (int)info.GetValue("masterWorldId", typeof(int));
			encountMasterWorldId = (int)info.GetValue("encountMasterWorldId", typeof(int));
			bonusTimeAddPoint = (int)info.GetValue("bonusTimeAddPoint", typeof(int));
			// The key "bonusTimeScedule" must stay spelled exactly as it is, on both the read and
			// write side, to match data already written under that name.
			bonusTimeScedule = (int)info.GetValue("bonusTimeScedule", typeof(int));
			pointNormal = (int)info.GetValue("pointNormal", typeof(int));
			pointStrong = (int)info.GetValue("pointStrong", typeof(int));
			pointRare = (int)info.GetValue("pointRare", typeof(int));
			escapeTimeNormal = (int)info.GetValue("escapeTimeNormal", typeof(int));
			escapeTimeStrong = (int)info.GetValue("escapeTimeStrong", typeof(int));
			escapeTimeRare = (int)info.GetValue("escapeTimeRare", typeof(int));
			// The three battle ids are read as independent ints. Nothing in this class checks that
			// they differ or that they point at anything.
			normalMasterBattleId = (int)info.GetValue("normalMasterBattleId", typeof(int));
			strongMasterBattleId = (int)info.GetValue("strongMasterBattleId", typeof(int));
			rareMasterBattleId = (int)info.GetValue("rareMasterBattleId", typeof(int));
		}

		public int masterEventRaidId {get; private set;}
		public int masterWorldId {get; private set;}
		public int encountMasterWorldId {get; private set;}
		public int bonusTimeAddPoint {get; private set;}
		public int bonusTimeScedule {get; private set;}
		public int pointNormal {get; private set;}
		public int pointStrong {get; private set;}
		public int pointRare {get; private set;}
		public int escapeTimeNormal {get; private set;}
		public int escapeTimeStrong {get; private set;}
		public int escapeTimeRare {get; private set;}
		public int normalMasterBattleId {get; private set;}
		public int strongMasterBattleId {get; private set;}
		public int rareMasterBattleId {get; private set;}

		/// <summary>
		/// Writes the same fourteen keys the constructor reads. Adding a field means adding one
		/// line here and one in the constructor, or round trips lose or reject it.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterEventRaidId", masterEventRaidId);
			info.AddValue("masterWorldId", masterWorldId);
			info.AddValue("encountMasterWorldId", encountMasterWorldId);
			info.AddValue("bonusTimeAddPoint", bonusTimeAddPoint);
			info.AddValue("bonusTimeScedule", bonusTimeScedule);
			info.AddValue("pointNormal", pointNormal);
			info.AddValue("pointStrong", pointStrong);
			info.AddValue("pointRare", pointRare);
			info.AddValue("escapeTimeNormal", escapeTimeNormal);
			info.AddValue("escapeTimeStrong", escapeTimeStrong);
			info.AddValue("escapeTimeRare", escapeTimeRare);
			info.AddValue("normalMasterBattleId", normalMasterBattleId);
			info.AddValue("strongMasterBattleId", strongMasterBattleId);
			info.AddValue("rareMasterBattleId", rareMasterBattleId);
		}
	}
}
