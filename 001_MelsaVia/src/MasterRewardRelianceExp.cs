/*
 * Stores rows that grant an addRelianceExp amount to a masterCharacterId for each string
 * masterRewardId. The rows are Param records in a list that is read from and written to a
 * SerializationInfo under matching keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterRewardRelianceExp 
{
	public MasterRewardRelianceExp(){
		this.param = new List<Param>();
	}
	public MasterRewardRelianceExp(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		public Param(SerializationInfo info, StreamingContext context){
			this.masterRewardId = (string)info.GetValue("masterRewardId", typeof(string));
			this.masterCharacterId = (int)info.GetValue("masterCharacterId", typeof(int));
			// addRelianceExp is an int taken as stored, with no check for zero or negative
			// amounts.
			this.addRelianceExp = (int)info.GetValue("addRelianceExp", typeof(int));
		}
		public string masterRewardId{ get; private set; }
		public int masterCharacterId{ get; private set; }
		public int addRelianceExp{ get; private set; }
		/// <summary>
		/// Writes every field under the key the constructor reads.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterRewardId", this.masterRewardId);
			info.AddValue("masterCharacterId", this.masterCharacterId);
			info.AddValue("addRelianceExp", this.addRelianceExp);
		}

	}


}
