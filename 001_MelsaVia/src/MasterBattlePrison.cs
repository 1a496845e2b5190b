/*
 * Holds rows, each a Param with a spawner id, a spawnPrisonNum count and four talk-session entries
 * (start, skip start, end, skip end), kept in the list param. Each entry is a path string, a name
 * string and a duplicate flag, each under its own key. The SerializationInfo constructor reads the
 * same keys GetObjectData writes, so the table can be written and rebuilt row for row. Nothing
 * here validates the paths or the counts.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

[Serializable]
public class MasterBattlePrison
{
	[Serializable]
	public class Param
	{
		/// <summary>
		/// Leaves every property at its default: null strings, 0 ints and false flags. The setters
		/// are private, so such a Param cannot be filled in afterwards from outside the class.
		/// </summary>
		public Param ()
		{}
		
		/// <summary>
		/// Every key must be present in info. SerializationInfo.GetValue throws
		/// SerializationException when a name is missing, so data written without, for example,
		/// skipEndTalkSessionName cannot be read here.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context)
		{
			spawnerId = (int)info.GetValue("spawnerId", typeof(int));
			spawnPrisonNum = (int)info.GetValue("spawnPrisonNum", typeof(int));
			startTalkSessionPath = (string)info.GetValue("startTalkSessionPath", typeof(string));
			startTalkSessionName = (string)info.GetValue("startTalkSessionName", typeof(string));
			isStartTalkSessionDuplicate = (bool)info.GetValue("isStartTalkSessionDuplicate", typeof(bool));
			skipStartTalkSessionPath = (string)info.GetValue("skipStartTalkSessionPath", typeof(string));
			skipStartTalkSessionName = (string)info.GetValue("skipStartTalkSessionName", typeof(string));
			isSkipStartTalkSessionDuplicate = (bool)info.GetValue("isSkipStartTalkSessionDuplicate", typeof(bool));
			endTalkSessionPath = (string)info.GetValue("endTalkSessionPath", typeof(string));
			endTalkSessionName = (string)info.GetValue("endTalkSessionName", typeof(string));
			isEndTalkSessionDuplicate = (bool)info.GetValue("isEndTalkSessionDuplicate", typeof(bool));
			skipEndTalkSessionPath = (string)info.GetValue("skipEndTalkSessionPath", typeof(string));
			skipEndTalkSessionName = (string)info.GetValue("skipEndTalkSessionName", typeof(string));
			isSkipEndTalkSessionDuplicate = (bool)info.GetValue("isSkipEndTalkSessionDuplicate", typeof(bool));
		}

		public int spawnerId { get; private set; }
		public int spawnPrisonNum { get; private set; }
		public string startTalkSessionPath { get; private set; }
		public string startTalkSessionName { get; private set; }
		public bool isStartTalkSessionDuplicate { get; private set; }
		public string skipStartTalkSessionPath { get; private set; }
		public string skipStartTalkSessionName { get; private set; }
		public bool isSkipStartTalkSessionDuplicate { get; private set; }
		public string endTalkSessionPath { get; private set; }
		public string endTalkSessionName { get; private set; }
		public bool isEndTalkSessionDuplicate { get; private set; }
		public string skipEndTalkSessionPath { get; private set; }
		public string skipEndTalkSessionName { get; private set; }
		public bool isSkipEndTalkSessionDuplicate { get; private set; }

		/// <summary>
		/// Writes all fourteen values under the same key strings the constructor reads, and
		/// renaming a key on only one side breaks the round trip. Adding a property needs a
		/// matching line in both methods.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("spawnerId", spawnerId);
			info.AddValue("spawnPrisonNum", spawnPrisonNum);
			info.AddValue("startTalkSessionPath", startTalkSessionPath);
			info.AddValue("startTalkSessionName", startTalkSessionName);
			info.AddValue("isStartTalkSessionDuplicate", isStartTalkSessionDuplicate);
			info.AddValue("skipStartTalkSessionPath", skipStartTalkSessionPath);
			info.AddValue("skipStartTalkSessionName", skipStartTalkSessionName);
			info.AddValue("isSkipStartTalkSessionDuplicate", isSkipStartTalkSessionDuplicate);
			info.AddValue("endTalkSessionPath", endTalkSessionPath);
			info.AddValue("endTalkSessionName", endTalkSessionName);
			info.AddValue("isEndTalkSessionDuplicate", isEndTalkSessionDuplicate);
			info.AddValue("skipEndTalkSessionPath", skipEndTalkSessionPath);
			info.AddValue("skipEndTalkSessionName", skipEndTalkSessionName);
			info.AddValue("isSkipEndTalkSessionDuplicate", isSkipEndTalkSessionDuplicate);
		}
	}

	public MasterBattlePrison()
	{
		param = new List<Param>();
	}
	
	public MasterBattlePrison(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param { get; private set; }
	
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
