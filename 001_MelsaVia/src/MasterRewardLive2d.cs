/*
 * Pairs a string masterRewardId with an int masterLive2dId in each Param row. The rows are kept in
 * a list that is rebuilt from, and written to, a SerializationInfo as an array under "param".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterRewardLive2d 
{
	public MasterRewardLive2d(){
		this.param = new List<Param>();
	}
	public MasterRewardLive2d(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		/// <summary>
		/// Reads both fields by key. The parameterless constructor instead leaves masterRewardId
		/// null and masterLive2dId at 0.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context){
			this.masterRewardId = (string)info.GetValue("masterRewardId", typeof(string));
			this.masterLive2dId = (int)info.GetValue("masterLive2dId", typeof(int));
		}
		public string masterRewardId{ get; private set; }
		public int masterLive2dId{ get; private set; }
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterRewardId", this.masterRewardId);
			info.AddValue("masterLive2dId", this.masterLive2dId);
		}

	}


}
