/*
 * Holds rows that tie a string trigger id to a quest id, together with an int trigger type, target
 * and value. The rows are kept as a list of Param records that round-trip through
 * SerializationInfo under matching keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterQuestReleaseTrigger 
{
	public MasterQuestReleaseTrigger(){
		this.param = new List<Param>();
	}
	public MasterQuestReleaseTrigger(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		public Param(SerializationInfo info, StreamingContext context){
			// masterQuestReleaseTriggerId is read as a string, while masterQuestId and the three
			// trigger fields are ints, so stored values must convert to these types.
			this.masterQuestReleaseTriggerId = (string)info.GetValue("masterQuestReleaseTriggerId", typeof(string));
			this.masterQuestId = (int)info.GetValue("masterQuestId", typeof(int));
			this.triggerType = (int)info.GetValue("triggerType", typeof(int));
			this.triggerTarget = (int)info.GetValue("triggerTarget", typeof(int));
			this.triggerIntValue = (int)info.GetValue("triggerIntValue", typeof(int));
		}
		public string masterQuestReleaseTriggerId{ get; private set; }
		public int masterQuestId{ get; private set; }
		public int triggerType{ get; private set; }
		public int triggerTarget{ get; private set; }
		public int triggerIntValue{ get; private set; }
		/// <summary>
		/// Emits the five keys the constructor expects, so a row written here can be read back
		/// unchanged.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterQuestReleaseTriggerId", this.masterQuestReleaseTriggerId);
			info.AddValue("masterQuestId", this.masterQuestId);
			info.AddValue("triggerType", this.triggerType);
			info.AddValue("triggerTarget", this.triggerTarget);
			info.AddValue("triggerIntValue", this.triggerIntValue);
		}

	}


}
