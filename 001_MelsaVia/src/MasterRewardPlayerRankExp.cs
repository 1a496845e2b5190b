/*
 * Holds rows giving a playerRankExp amount for each string masterRewardId. The rows are Param
 * records in a list, serialized through SerializationInfo with the same key names on read and
 * write.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterRewardPlayerRankExp 
{
	public MasterRewardPlayerRankExp(){
		this.param = new List<Param>();
	}
	public MasterRewardPlayerRankExp(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	/// <summary>
	/// Stores a copy of the list as an array, so the key "param" always holds the Param[] the
	/// constructor expects.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		public Param(SerializationInfo info, StreamingContext context){
			this.masterRewardId = (string)info.GetValue("masterRewardId", typeof(string));
			// The amount is an int read without bounds checks, so zero or negative values are
			// kept.
			this.playerRankExp = (int)info.GetValue("playerRankExp", typeof(int));
		}
		public string masterRewardId{ get; private set; }
		public int playerRankExp{ get; private set; }
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterRewardId", this.masterRewardId);
			info.AddValue("playerRankExp", this.playerRankExp);
		}

	}


}
