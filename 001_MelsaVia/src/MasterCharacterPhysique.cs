/*
 * Holds rows, each a Param pairing an int masterCharacterPhysiqueId with an int
 * live2dVerticalOffset, kept in the list param. Rows move through a SerializationInfo constructor
 * and a GetObjectData that share the two keys.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

[Serializable]
public class MasterCharacterPhysique
{
	[Serializable]
	public class Param
	{
		public Param ()
		{}
		
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterCharacterPhysiqueId = (int)info.GetValue("masterCharacterPhysiqueId", typeof(int));
			// The offset is an int, so a fractional offset cannot be stored. It is read and
			// written unchanged, with no range check.
			live2dVerticalOffset = (int)info.GetValue("live2dVerticalOffset", typeof(int));
		}

		public int masterCharacterPhysiqueId { get; private set; }
		public int live2dVerticalOffset { get; private set; }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterCharacterPhysiqueId", masterCharacterPhysiqueId);
			info.AddValue("live2dVerticalOffset", live2dVerticalOffset);
		}
	}

	public MasterCharacterPhysique()
	{
		param = new List<Param>();
	}
	
	public MasterCharacterPhysique(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param { get; private set; }
	
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
