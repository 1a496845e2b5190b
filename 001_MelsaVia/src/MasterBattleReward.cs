/*
 * Holds rows, each a Param that links a string row id and a masterBattleId to an int conditionType
 * and a string masterRewardId, kept in the list param. The SerializationInfo constructor and
 * GetObjectData use the same four keys, so a row comes back from a write and read with its values
 * unchanged.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

[Serializable]
public class MasterBattleReward
{
	[Serializable]
	public class Param
	{
		public Param ()
		{}
		
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterBattleRewardId = (string)info.GetValue("masterBattleRewardId", typeof(string));
			masterBattleId = (int)info.GetValue("masterBattleId", typeof(int));
			conditionType = (int)info.GetValue("conditionType", typeof(int));
			masterRewardId = (string)info.GetValue("masterRewardId", typeof(string));
		}

		public string masterBattleRewardId { get; private set; }
		public int masterBattleId { get; private set; }
		public int conditionType { get; private set; }
		public string masterRewardId { get; private set; }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterBattleRewardId", masterBattleRewardId);
			info.AddValue("masterBattleId", masterBattleId);
			info.AddValue("conditionType", conditionType);
			info.AddValue("masterRewardId", masterRewardId);
		}
	}

	public MasterBattleReward()
	{
		param = new List<Param>();
	}
	
	public MasterBattleReward(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param { get; private set; }
	
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		// The list is copied into an array, so two rows are written as one 2-element Param[] under
		// the single key "param", and an empty list writes a 0-length array.
		info.AddValue("param", param.ToArray());
	}
}
