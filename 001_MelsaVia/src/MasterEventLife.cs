//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Holds a list of Param rows and carries it through SerializationInfo under the single key
/// "param". Either constructor assigns the list, so param is never null after construction.
/// </summary>
[System.Serializable]
public class MasterEventLife:IMaster<MasterEventLife.Param>
{
	public MasterEventLife()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Reads the stored Param[] and copies it into a new list. If the "param" entry is absent,
	/// GetValue throws. If the stored array is null, the List constructor throws
	/// ArgumentNullException.
	/// </summary>
	public MasterEventLife (SerializationInfo info, StreamingContext context)
		:base()
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param {get; private set;}

	/// <summary>
	/// Writes a ToArray snapshot under the same key the deserialization constructor reads, so later
	/// changes to param do not alter what was already written.
	/// </summary>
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
		/// Each value is fetched by its key string, so every key here must match its GetObjectData
		/// counterpart exactly. The order of the reads does not matter.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterEventLifeId = (int)info.GetValue("masterEventLifeId", typeof(int));
			masterWorldId = (int)info.GetValue("masterWorldId", typeof(int));
			useLifePoint = (int)info.GetValue("useLifePoint", typeof(int));
			lifeMultiBonus1 = (int)info.GetValue("lifeMultiBonus1", typeof(int));
			lifeMultiBonus2 = (int)info.GetValue("lifeMultiBonus2", typeof(int));
			lifeMultiBonus4 = (int)info.GetValue("lifeMultiBonus4", typeof(int));
		}

		public int masterEventLifeId {get; private set;}
		public int masterWorldId {get; private set;}
		public int useLifePoint {get; private set;}
		public int lifeMultiBonus1 {get; private set;}
		public int lifeMultiBonus2 {get; private set;}
		public int lifeMultiBonus4 {get; private set;}

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterEventLifeId", masterEventLifeId);
			info.AddValue("masterWorldId", masterWorldId);
			info.AddValue("useLifePoint", useLifePoint);
			info.AddValue("lifeMultiBonus1", lifeMultiBonus1);
			info.AddValue("lifeMultiBonus2", lifeMultiBonus2);
			info.AddValue("lifeMultiBonus4", lifeMultiBonus4);
		}
	}
}
