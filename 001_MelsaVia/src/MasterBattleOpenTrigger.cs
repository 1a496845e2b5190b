/*
 * Holds a table of rows, each a Param with a string id, a masterBattleId, an int triggerType and
 * one int and one string trigger value, kept in the single list param. Rows go in and out through
 * the SerializationInfo constructors and GetObjectData methods, which read and write the same
 * keys. No code here interprets or checks the values.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

[Serializable]
public class MasterBattleOpenTrigger
{
	[Serializable]
	public class Param
	{
		public Param ()
		{}
		
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterBattleOpenTriggerId = (string)info.GetValue("masterBattleOpenTriggerId", typeof(string));
			masterBattleId = (int)info.GetValue("masterBattleId", typeof(int));
			triggerType = (int)info.GetValue("triggerType", typeof(int));
			triggerIntValue = (int)info.GetValue("triggerIntValue", typeof(int));
			triggerStringValue = (string)info.GetValue("triggerStringValue", typeof(string));
		}

		public string masterBattleOpenTriggerId { get; private set; }
		public int masterBattleId { get; private set; }
		public int triggerType { get; private set; }
		public int triggerIntValue { get; private set; }
		public string triggerStringValue { get; private set; }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterBattleOpenTriggerId", masterBattleOpenTriggerId);
			info.AddValue("masterBattleId", masterBattleId);
			info.AddValue("triggerType", triggerType);
			info.AddValue("triggerIntValue", triggerIntValue);
			info.AddValue("triggerStringValue", triggerStringValue);
		}
	}

	public MasterBattleOpenTrigger()
	{
		param = new List<Param>();
	}
	
	public MasterBattleOpenTrigger(SerializationInfo info, StreamingContext context)
	{
		// Reads back the Param[] stored under "param" and copies it into a new list in array
		// order; if that array is null, the List constructor throws ArgumentNullException.
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param { get; private set; }
	
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
