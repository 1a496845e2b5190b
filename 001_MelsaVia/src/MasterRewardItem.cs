/*
 * Lists item rewards as Param rows, each giving a string masterRewardId, an int masterItemId and
 * an int num. The rows are stored in a list that round-trips through SerializationInfo under
 * matching keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterRewardItem 
{
	public MasterRewardItem(){
		this.param = new List<Param>();
	}
	/// <summary>
	/// A missing "param" entry makes GetValue throw SerializationException.
	/// </summary>
	public MasterRewardItem(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		public Param(SerializationInfo info, StreamingContext context){
			this.masterRewardId = (string)info.GetValue("masterRewardId", typeof(string));
			this.masterItemId = (int)info.GetValue("masterItemId", typeof(int));
			// num is read as an int with no range check, so zero or negative values pass through
			// unchanged.
			this.num = (int)info.GetValue("num", typeof(int));
		}
		public string masterRewardId{ get; private set; }
		public int masterItemId{ get; private set; }
		public int num{ get; private set; }
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterRewardId", this.masterRewardId);
			info.AddValue("masterItemId", this.masterItemId);
			info.AddValue("num", this.num);
		}

	}


}
