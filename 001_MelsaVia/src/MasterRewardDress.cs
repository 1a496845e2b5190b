/*
 * Links a string masterRewardId to an int masterDressId in each Param row. The outer class keeps
 * the rows in a list and serializes it as an array under "param".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterRewardDress 
{
	public MasterRewardDress(){
		this.param = new List<Param>();
	}
	public MasterRewardDress(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		/// <summary>
		/// The same masterRewardId may appear in several rows; nothing here checks for duplicates.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context){
			this.masterRewardId = (string)info.GetValue("masterRewardId", typeof(string));
			this.masterDressId = (int)info.GetValue("masterDressId", typeof(int));
		}
		public string masterRewardId{ get; private set; }
		public int masterDressId{ get; private set; }
		/// <summary>
		/// Writes both keys the constructor reads.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterRewardId", this.masterRewardId);
			info.AddValue("masterDressId", this.masterDressId);
		}

	}


}
