/*
 * Holds rows, each a Param tying a string id and a masterBattleId to an int conditionType, an int
 * conditionTarget, a string multipleConditionTarget and an int conditionIntValue, kept in the list
 * param. Values are stored and read back as given. No code here parses multipleConditionTarget or
 * decides which target field applies.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

[Serializable]
public class MasterBattleStartCondition
{
	[Serializable]
	public class Param
	{
		public Param ()
		{}
		
		/// <summary>
		/// Reads the six keys that GetObjectData writes, and each result is cast to the type named
		/// in its GetValue call. A missing key throws SerializationException, so the row is not
		/// built.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterBattleStartConditionId = (string)info.GetValue("masterBattleStartConditionId", typeof(string));
			masterBattleId = (int)info.GetValue("masterBattleId", typeof(int));
			conditionType = (int)info.GetValue("conditionType", typeof(int));
			conditionTarget = (int)info.GetValue("conditionTarget", typeof(int));
			multipleConditionTarget = (string)info.GetValue("multipleConditionTarget", typeof(string));
			conditionIntValue = (int)info.GetValue("conditionIntValue", typeof(int));
		}

		public string masterBattleStartConditionId { get; private set; }
		public int masterBattleId { get; private set; }
		public int conditionType { get; private set; }
		public int conditionTarget { get; private set; }
		public string multipleConditionTarget { get; private set; }
		public int conditionIntValue { get; private set; }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterBattleStartConditionId", masterBattleStartConditionId);
			info.AddValue("masterBattleId", masterBattleId);
			info.AddValue("conditionType", conditionType);
			info.AddValue("conditionTarget", conditionTarget);
			info.AddValue("multipleConditionTarget", multipleConditionTarget);
			info.AddValue("conditionIntValue", conditionIntValue);
		}
	}

	public MasterBattleStartCondition()
	{
		param = new List<Param>();
	}
	
	public MasterBattleStartCondition(SerializationInfo info, StreamingContext context)
	{
		// Row order is kept: the Param[] under "param" is copied into the new list in array order,
		// so the first stored row is param[0] again.
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param { get; private set; }
	
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
