/*
 * Holds rows, each a Param linking a masterCharacterId and a callCharacterId to an int playType
 * and three message strings, kept in the list param. The SerializationInfo constructor and
 * GetObjectData use the same six keys. All six must exist when read, or GetValue throws
 * SerializationException.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

[Serializable]
public class MasterCharacterMiniCutinVoice
{
	[Serializable]
	public class Param
	{
		public Param ()
		{}
		
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterCharacterId = (int)info.GetValue("masterCharacterId", typeof(int));
			callCharacterId = (int)info.GetValue("callCharacterId", typeof(int));
			playType = (int)info.GetValue("playType", typeof(int));
			// The messages are fixed slots Message0 to Message2, numbered from 0 and spelled with
			// a capital M. Their key strings differ from the lower-case message1 style used by
			// MasterCharacterReaction and must be copied exactly on both sides.
			Message0 = (string)info.GetValue("Message0", typeof(string));
			Message1 = (string)info.GetValue("Message1", typeof(string));
			Message2 = (string)info.GetValue("Message2", typeof(string));
		}

		public int masterCharacterId { get; private set; }
		public int callCharacterId { get; private set; }
		public int playType { get; private set; }
		public string Message0 { get; private set; }
		public string Message1 { get; private set; }
		public string Message2 { get; private set; }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterCharacterId", masterCharacterId);
			info.AddValue("callCharacterId", callCharacterId);
			info.AddValue("playType", playType);
			info.AddValue("Message0", Message0);
			info.AddValue("Message1", Message1);
			info.AddValue("Message2", Message2);
		}
	}

	public MasterCharacterMiniCutinVoice()
	{
		param = new List<Param>();
	}
	
	public MasterCharacterMiniCutinVoice(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param { get; private set; }
	
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
