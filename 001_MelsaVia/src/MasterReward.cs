/*
 * Keeps reward rows keyed by a string masterRewardId, each with an int named infinite. The rows
 * are a list of Param records that round-trip through SerializationInfo under "param",
 * "masterRewardId" and "infinite".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterReward 
{
	public MasterReward(){
		this.param = new List<Param>();
	}
	public MasterReward(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		public Param(SerializationInfo info, StreamingContext context){
			this.masterRewardId = (string)info.GetValue("masterRewardId", typeof(string));
			// infinite is held as an int rather than a bool, so any int value read here is kept as
			// it is.
			this.infinite = (int)info.GetValue("infinite", typeof(int));
		}
		public string masterRewardId{ get; private set; }
		public int infinite{ get; private set; }
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterRewardId", this.masterRewardId);
			info.AddValue("infinite", this.infinite);
		}

	}


}
