/*
 * Stores rows that combine a character id, a relianceLevel and a schedule id under their own int
 * id. The rows are a list of Param records serialized through SerializationInfo with the same keys
 * in both directions.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MasterRelianceLevelCap 
{
	public MasterRelianceLevelCap(){
		this.param = new List<Param>();
	}
	/// <summary>
	/// Builds a new list from the stored array, so the deserialized object does not share that
	/// array with the SerializationInfo.
	/// </summary>
	public MasterRelianceLevelCap(SerializationInfo info, StreamingContext context){this.param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));}
	public List<Param> param{ get; private set; }
	public void GetObjectData(SerializationInfo info, StreamingContext context){info.AddValue("param", this.param.ToArray());}

	[System.Serializable]
	public class Param
	{
		public  Param (){}
		public Param(SerializationInfo info, StreamingContext context){
			this.masterRelianceLevelCapId = (int)info.GetValue("masterRelianceLevelCapId", typeof(int));
			this.masterCharacterId = (int)info.GetValue("masterCharacterId", typeof(int));
			this.relianceLevel = (int)info.GetValue("relianceLevel", typeof(int));
			this.masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
		}
		/// <summary>
		/// All four properties are ints with private setters, so other code can only read a row
		/// once it is built.
		/// </summary>
		public int masterRelianceLevelCapId{ get; private set; }
		public int masterCharacterId{ get; private set; }
		public int relianceLevel{ get; private set; }
		public int masterScheduleId{ get; private set; }
		public void GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue("masterRelianceLevelCapId", this.masterRelianceLevelCapId);
			info.AddValue("masterCharacterId", this.masterCharacterId);
			info.AddValue("relianceLevel", this.relianceLevel);
			info.AddValue("masterScheduleId", this.masterScheduleId);
		}

	}


}
