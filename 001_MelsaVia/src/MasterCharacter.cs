/*
 * Holds rows of character profile data, each a Param with int ids and codes and many display
 * strings, kept in the list param. Unlike the tables beside it, the class is declared to implement
 * IMaster<MasterCharacter.Param>. Its members follow the same pattern as the others: a
 * SerializationInfo constructor that reads each key and a GetObjectData that writes the same keys.
 * Profile fields such as birthday and height are plain strings, so no date or number parsing
 * happens here.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

[Serializable]
public class MasterCharacter : IMaster<MasterCharacter.Param>
{
	[Serializable]
	public class Param
	{
		public Param ()
		{}
		
		/// <summary>
		/// Reads all 23 keys. A missing one throws SerializationException and no row is built.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterCharacterId = (int)info.GetValue("masterCharacterId", typeof(int));
			// masterCharacterPhysiqueId has the same name as the key of MasterCharacterPhysique
			// rows. It is read as a plain int, and nothing here checks that such a row exists.
			masterCharacterPhysiqueId = (int)info.GetValue("masterCharacterPhysiqueId", typeof(int));
			characterType = (int)info.GetValue("characterType", typeof(int));
			fullName = (string)info.GetValue("fullName", typeof(string));
			shortName = (string)info.GetValue("shortName", typeof(string));
			lastName = (string)info.GetValue("lastName", typeof(string));
			firstName = (string)info.GetValue("firstName", typeof(string));
			grade = (string)info.GetValue("grade", typeof(string));
			birthday = (string)info.GetValue("birthday", typeof(string));
			starSign = (string)info.GetValue("starSign", typeof(string));
			bloodType = (string)info.GetValue("bloodType", typeof(string));
			instrument = (string)info.GetValue("instrument", typeof(string));
			hobby = (string)info.GetValue("hobby", typeof(string));
			height = (string)info.GetValue("height", typeof(string));
			family = (string)info.GetValue("family", typeof(string));
			favoriteFood = (string)info.GetValue("favoriteFood", typeof(string));
			dislikedFood = (string)info.GetValue("dislikedFood", typeof(string));
			// isShown is an int rather than a bool, so it is read with typeof(int) and written
			// back as an int. Code using it compares an int, not a flag.
			isShown = (int)info.GetValue("isShown", typeof(int));
			characterVoice = (string)info.GetValue("characterVoice", typeof(string));
			soundParam1 = (int)info.GetValue("soundParam1", typeof(int));
			shortNameKana = (string)info.GetValue("shortNameKana", typeof(string));
			description = (string)info.GetValue("description", typeof(string));
			defaultMasterLive2dId = (int)info.GetValue("defaultMasterLive2dId", typeof(int));
		}

		public int masterCharacterId { get; private set; }
		public int masterCharacterPhysiqueId { get; private set; }
		public int characterType { get; private set; }
		public string fullName { get; private set; }
		public string shortName { get; private set; }
		public string lastName { get; private set; }
		public string firstName { get; private set; }
		public string grade { get; private set; }
		public string birthday { get; private set; }
		public string starSign { get; private set; }
		public string bloodType { get; private set; }
		public string instrument { get; private set; }
		public string hobby { get; private set; }
		public string height { get; private set; }
		public string family { get; private set; }
		public string favoriteFood { get; private set; }
		public string dislikedFood { get; private set; }
		public int isShown { get; private set; }
		public string characterVoice { get; private set; }
		public int soundParam1 { get; private set; }
		public string shortNameKana { get; private set; }
		public string description { get; private set; }
		public int defaultMasterLive2dId { get; private set; }

		/// <summary>
		/// Writes the same 23 keys in declaration order. Adding a profile field needs a property, a
		/// GetValue line and an AddValue line that share one key string.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterCharacterId", masterCharacterId);
			info.AddValue("masterCharacterPhysiqueId", masterCharacterPhysiqueId);
			info.AddValue("characterType", characterType);
			info.AddValue("fullName", fullName);
			info.AddValue("shortName", shortName);
			info.AddValue("lastName", lastName);
			info.AddValue("firstName", firstName);
			info.AddValue("grade", grade);
			info.AddValue("birthday", birthday);
			info.AddValue("starSign", starSign);
			info.AddValue("bloodType", bloodType);
			info.AddValue("instrument", instrument);
			info.AddValue("hobby", hobby);
			info.AddValue("height", height);
			info.AddValue("family", family);
			info.AddValue("favoriteFood", favoriteFood);
			info.AddValue("dislikedFood", dislikedFood);
			info.AddValue("isShown", isShown);
			info.AddValue("characterVoice", characterVoice);
			info.AddValue("soundParam1", soundParam1);
			info.AddValue("shortNameKana", shortNameKana);
			info.AddValue("description", description);
			info.AddValue("defaultMasterLive2dId", defaultMasterLive2dId);
		}
	}

	/// <summary>
	/// param starts as an empty list rather than null, so callers can add to it or count it at
	/// once.
	/// </summary>
	public MasterCharacter()
	{
		param = new List<Param>();
	}
	
	public MasterCharacter(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param { get; private set; }
	
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		// Three rows are written as one 3-element Param[] under "param", and the SerializationInfo
		// constructor reads them back as a 3-element list in the same order.
		info.AddValue("param", param.ToArray());
	}
}
