/*
 * Holds guest rows as a list of Param records. Each record's properties can be read from outside
 * but are set only inside Param. Param and the outer table each pair a SerializationInfo
 * constructor with a GetObjectData method, and both sides use the same key names and types. The
 * table stores its rows as one Param array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterGuest
{
	[Serializable]
	public class Param
	{
		public int masterGuestId
		{
			get;
			private set;
		}

		public int masterDressId
		{
			get;
			private set;
		}

		public int dressLevel
		{
			get;
			private set;
		}

		public string userName
		{
			get;
			private set;
		}

		public string userText
		{
			get;
			private set;
		}

		public int userRank
		{
			get;
			private set;
		}

		public Param()
		{
		}

		/// <summary>
		/// GetValue throws when a key is absent, and a null stored under an int key fails on the
		/// unboxing cast, while userName and userText may come back null.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterGuestId = (int)info.GetValue("masterGuestId", typeof(int));
			masterDressId = (int)info.GetValue("masterDressId", typeof(int));
			dressLevel = (int)info.GetValue("dressLevel", typeof(int));
			userName = (string)info.GetValue("userName", typeof(string));
			userText = (string)info.GetValue("userText", typeof(string));
			userRank = (int)info.GetValue("userRank", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterGuestId", masterGuestId);
			info.AddValue("masterDressId", masterDressId);
			info.AddValue("dressLevel", dressLevel);
			info.AddValue("userName", userName);
			info.AddValue("userText", userText);
			info.AddValue("userRank", userRank);
		}
	}

	public List<Param> param
	{
		get;
		private set;
	}

	public MasterGuest()
	{
		param = new List<Param>();
	}

	public MasterGuest(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		// ToArray takes a snapshot, so changes made to the list after this call are not written.
		info.AddValue("param", param.ToArray());
	}
}
