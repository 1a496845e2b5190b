/*
 * Lists rank rows, each with an int id, a raraRankName and an int orderNum, as Param records that
 * can be rebuilt from and saved to a SerializationInfo. The outer class handles only the list,
 * under the key "param".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterRaraRank 
{
	public MasterRaraRank(){
		this.param = new List<Param>();
	}
	public MasterRaraRank(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		/// <summary>
		/// Reads the three keys by name. orderNum is kept as given, and nothing here sorts the list
		/// by it.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context){
			this.masterRaraRankId = (int)info.GetValue("masterRaraRankId", typeof(int));
			this.raraRankName = (string)info.GetValue("raraRankName", typeof(string));
			this.orderNum = (int)info.GetValue("orderNum", typeof(int));
		}
		public int masterRaraRankId{ get; private set; }
		public string raraRankName{ get; private set; }
		public int orderNum{ get; private set; }
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterRaraRankId", this.masterRaraRankId);
			info.AddValue("raraRankName", this.raraRankName);
			info.AddValue("orderNum", this.orderNum);
		}

	}


}
