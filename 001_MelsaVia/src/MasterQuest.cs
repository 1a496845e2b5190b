/*
 * Stores quest rows as a list of Param records. Each row links a quest id to a story id and a
 * schedule id, and carries a type, a name, talk-session paths and names for new and cleared
 * states, and a tutorial id. Each row is rebuilt field by field from a SerializationInfo and
 * written back by GetObjectData under the same eleven keys, while the outer class round-trips the
 * whole list under "param".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterQuest 
{
	public MasterQuest(){
		this.param = new List<Param>();
	}
	/// <summary>
	/// Needs a Param array under "param"; if the key is missing, GetValue throws
	/// SerializationException.
	/// </summary>
	public MasterQuest(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// The parameterless constructor leaves every string null and every int 0, and the private
		/// setters give no other way to fill a row.
		/// </summary>
		public  Param (){}
		public Param(SerializationInfo info, StreamingContext context){
			this.masterQuestId = (int)info.GetValue("masterQuestId", typeof(int));
			this.masterStoryId = (int)info.GetValue("masterStoryId", typeof(int));
			this.questType = (int)info.GetValue("questType", typeof(int));
			this.questName = (string)info.GetValue("questName", typeof(string));
			this.masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			// isKeepBgm is stored and read as an int, not a bool, so whatever writes this key must
			// supply an int value.
			this.isKeepBgm = (int)info.GetValue("isKeepBgm", typeof(int));
			this.newQuestTalkSessionPath = (string)info.GetValue("newQuestTalkSessionPath", typeof(string));
			this.newQuestTalkSessionName = (string)info.GetValue("newQuestTalkSessionName", typeof(string));
			this.clearQuestTalkSessionPath = (string)info.GetValue("clearQuestTalkSessionPath", typeof(string));
			this.clearQuestTalkSessionName = (string)info.GetValue("clearQuestTalkSessionName", typeof(string));
			this.tutorialId = (int)info.GetValue("tutorialId", typeof(int));
		}
		public int masterQuestId{ get; private set; }
		public int masterStoryId{ get; private set; }
		public int questType{ get; private set; }
		public string questName{ get; private set; }
		public int masterScheduleId{ get; private set; }
		public int isKeepBgm{ get; private set; }
		public string newQuestTalkSessionPath{ get; private set; }
		public string newQuestTalkSessionName{ get; private set; }
		public string clearQuestTalkSessionPath{ get; private set; }
		public string clearQuestTalkSessionName{ get; private set; }
		public int tutorialId{ get; private set; }
		/// <summary>
		/// Writes each property under its own name, matching the keys the info-based constructor
		/// reads.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterQuestId", this.masterQuestId);
			info.AddValue("masterStoryId", this.masterStoryId);
			info.AddValue("questType", this.questType);
			info.AddValue("questName", this.questName);
			info.AddValue("masterScheduleId", this.masterScheduleId);
			info.AddValue("isKeepBgm", this.isKeepBgm);
			info.AddValue("newQuestTalkSessionPath", this.newQuestTalkSessionPath);
			info.AddValue("newQuestTalkSessionName", this.newQuestTalkSessionName);
			info.AddValue("clearQuestTalkSessionPath", this.clearQuestTalkSessionPath);
			info.AddValue("clearQuestTalkSessionName", this.clearQuestTalkSessionName);
			info.AddValue("tutorialId", this.tutorialId);
		}

	}


}
