/*
 * Holds rows, each a Param tying a reaction id and a masterCharacterId to int messageType,
 * expression and motion codes, a voice string and ten message strings, kept in the list param. The
 * SerializationInfo constructor reads the same 16 keys that GetObjectData writes, so rows come
 * back unchanged. Nothing here chooses among the messages or checks the codes.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

[Serializable]
public class MasterCharacterReaction
{
	[Serializable]
	public class Param
	{
		public Param ()
		{}
		
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterCharacterReactionId = (int)info.GetValue("masterCharacterReactionId", typeof(int));
			masterCharacterId = (int)info.GetValue("masterCharacterId", typeof(int));
			messageType = (int)info.GetValue("messageType", typeof(int));
			expression = (int)info.GetValue("expression", typeof(int));
			motion = (int)info.GetValue("motion", typeof(int));
			voice = (string)info.GetValue("voice", typeof(string));
			// The ten messages are separate properties message1 to message10, numbered from 1.
			// Every slot is read, so a stored row needs all ten keys even when some of the values
			// are null or empty.
			message1 = (string)info.GetValue("message1", typeof(string));
			message2 = (string)info.GetValue("message2", typeof(string));
			message3 = (string)info.GetValue("message3", typeof(string));
			message4 = (string)info.GetValue("message4", typeof(string));
			message5 = (string)info.GetValue("message5", typeof(string));
			message6 = (string)info.GetValue("message6", typeof(string));
			message7 = (string)info.GetValue("message7", typeof(string));
			message8 = (string)info.GetValue("message8", typeof(string));
			message9 = (string)info.GetValue("message9", typeof(string));
			message10 = (string)info.GetValue("message10", typeof(string));
		}

		public int masterCharacterReactionId { get; private set; }
		public int masterCharacterId { get; private set; }
		public int messageType { get; private set; }
		public int expression { get; private set; }
		public int motion { get; private set; }
		public string voice { get; private set; }
		public string message1 { get; private set; }
		public string message2 { get; private set; }
		public string message3 { get; private set; }
		public string message4 { get; private set; }
		public string message5 { get; private set; }
		public string message6 { get; private set; }
		public string message7 { get; private set; }
		public string message8 { get; private set; }
		public string message9 { get; private set; }
		public string message10 { get; private set; }

		/// <summary>
		/// Writes the 16 values under the keys the constructor reads. SerializationInfo rejects a
		/// second AddValue with a name it already holds, so each key appears once.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterCharacterReactionId", masterCharacterReactionId);
			info.AddValue("masterCharacterId", masterCharacterId);
			info.AddValue("messageType", messageType);
			info.AddValue("expression", expression);
			info.AddValue("motion", motion);
			info.AddValue("voice", voice);
			info.AddValue("message1", message1);
			info.AddValue("message2", message2);
			info.AddValue("message3", message3);
			info.AddValue("message4", message4);
			info.AddValue("message5", message5);
			info.AddValue("message6", message6);
			info.AddValue("message7", message7);
			info.AddValue("message8", message8);
			info.AddValue("message9", message9);
			info.AddValue("message10", message10);
		}
	}

	/// <summary>
	/// Starts with an empty list, so GetObjectData on a new instance writes a 0-length Param[]
	/// rather than failing on null.
	/// </summary>
	public MasterCharacterReaction()
	{
		param = new List<Param>();
	}
	
	public MasterCharacterReaction(SerializationInfo info, StreamingContext context)
	{
		// If the stored array is null, the List constructor throws ArgumentNullException, so a
		// null param is never rebuilt as an empty table.
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param { get; private set; }
	
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
