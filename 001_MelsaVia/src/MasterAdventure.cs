/*
 * Holds the Adventure master table as a list of rows; each row links a masterAdventureId to a
 * masterQuestId and keeps a file path and a file name. Both classes get their values through
 * serialization constructors that read them by field name.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Adventure table, with the columns the game reads.
/// </summary>
[System.Serializable]
public class MasterAdventure
{
	public MasterAdventure()
		:base()
	{
		param = new List<Param>();
	}
	public MasterAdventure (SerializationInfo info, StreamingContext context)
		:base()
	{
		// The rows are copied out of the stored array into a new list, which only this class can
		// replace.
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
			masterAdventureId = (int)info.GetValue("masterAdventureId", typeof(int));
			masterQuestId = (int)info.GetValue("masterQuestId", typeof(int));
			filepath = (string)info.GetValue("filepath", typeof(string));
			filename = (string)info.GetValue("filename", typeof(string));
		}

		public int masterAdventureId {get; private set;}
		public int masterQuestId {get; private set;}
		public string filepath {get; private set;}
		public string filename {get; private set;}
	}
}
