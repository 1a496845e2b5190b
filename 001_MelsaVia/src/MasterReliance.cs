/*
 * Holds per-level rows as Param records. Each row pairs an id and a relianceLevel with an int
 * reliance amount, a string masterRewardId and two int counts named partySubNormalNum and
 * partySubEventNum. Rows and the list holding them round-trip through SerializationInfo, and the
 * constructor and GetObjectData share the same six field keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterReliance 
{
	public MasterReliance(){
		this.param = new List<Param>();
	}
	public MasterReliance(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		public Param(SerializationInfo info, StreamingContext context){
			this.masterRelianceId = (int)info.GetValue("masterRelianceId", typeof(int));
			this.relianceLevel = (int)info.GetValue("relianceLevel", typeof(int));
			this.reliance = (int)info.GetValue("reliance", typeof(int));
			// masterRewardId is a string here, as in the reward tables' rows, unlike the other ids
			// in this record, which are ints.
			this.masterRewardId = (string)info.GetValue("masterRewardId", typeof(string));
			this.partySubNormalNum = (int)info.GetValue("partySubNormalNum", typeof(int));
			this.partySubEventNum = (int)info.GetValue("partySubEventNum", typeof(int));
		}
		public int masterRelianceId{ get; private set; }
		public int relianceLevel{ get; private set; }
		public int reliance{ get; private set; }
		public string masterRewardId{ get; private set; }
		public int partySubNormalNum{ get; private set; }
		public int partySubEventNum{ get; private set; }
		/// <summary>
		/// Writes all six fields. Adding a property needs a matching AddValue here and a GetValue
		/// in the constructor.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterRelianceId", this.masterRelianceId);
			info.AddValue("relianceLevel", this.relianceLevel);
			info.AddValue("reliance", this.reliance);
			info.AddValue("masterRewardId", this.masterRewardId);
			info.AddValue("partySubNormalNum", this.partySubNormalNum);
			info.AddValue("partySubEventNum", this.partySubEventNum);
		}

	}


}
