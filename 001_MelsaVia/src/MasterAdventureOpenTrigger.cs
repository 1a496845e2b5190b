/*
 * Holds one master table's rows as a list of Param objects, built by MasterLoader through the
 * serialization constructor, or left empty through the parameterless one when no resource exists.
 * Each row is set once in its constructor.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// AdventureOpenTrigger table, with the columns the game reads.
/// </summary>
[System.Serializable]
public class MasterAdventureOpenTrigger
{
	public MasterAdventureOpenTrigger()
		:base()
	{
		param = new List<Param>();
	}
	public MasterAdventureOpenTrigger (SerializationInfo info, StreamingContext context)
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
			// Each key must match the JSON column name exactly. Passing typeof(int) makes the
			// converter narrow the loader's long, so the unboxing cast fits.
			masterAdventureId = (int)info.GetValue("masterAdventureId", typeof(int));
			triggerType = (int)info.GetValue("triggerType", typeof(int));
			triggerIntValue = (int)info.GetValue("triggerIntValue", typeof(int));
			triggerStringValue = (string)info.GetValue("triggerStringValue", typeof(string));
		}

		public int masterAdventureId {get; private set;}
		public int triggerType {get; private set;}
		public int triggerIntValue {get; private set;}
		public string triggerStringValue {get; private set;}
	}
}
