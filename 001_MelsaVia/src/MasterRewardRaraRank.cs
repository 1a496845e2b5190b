/*
 * Records, for each string masterRewardId, an int character id and an int masterRaraRankId, the
 * same field name and type used as the id of MasterRaraRank rows. The rows sit in a list that
 * round-trips through SerializationInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterRewardRaraRank 
{
	public MasterRewardRaraRank(){
		this.param = new List<Param>();
	}
	public MasterRewardRaraRank(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		/// <summary>
		/// Reads three keys by name; GetValue throws SerializationException for any key that is
		/// missing.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context){
			this.masterRewardId = (string)info.GetValue("masterRewardId", typeof(string));
			this.masterCharacterId = (int)info.GetValue("masterCharacterId", typeof(int));
			this.masterRaraRankId = (int)info.GetValue("masterRaraRankId", typeof(int));
		}
		public string masterRewardId{ get; private set; }
		public int masterCharacterId{ get; private set; }
		public int masterRaraRankId{ get; private set; }
		/// <summary>
		/// Writes the same three keys the constructor reads, so reads and writes stay symmetric.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterRewardId", this.masterRewardId);
			info.AddValue("masterCharacterId", this.masterCharacterId);
			info.AddValue("masterRaraRankId", this.masterRaraRankId);
		}

	}


}
