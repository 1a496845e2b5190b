//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Holds enemy rows for raids, serialized as one array under "param".
/// </summary>
[System.Serializable]
public class MasterEventRaidEnemy:IMaster<MasterEventRaidEnemy.Param>
{
	public MasterEventRaidEnemy()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Rebuilds the list from the stored Param[], throwing if the entry is absent or null.
	/// </summary>
	public MasterEventRaidEnemy (SerializationInfo info, StreamingContext context)
		:base()
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param {get; private set;}

	public new void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}

	[System.Serializable]
	public class Param
	{
		public Param()
		{
		}
		/// <summary>
		/// Reads five ints by key. A default Param leaves all five at zero.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterEventRaidEnemyId = (int)info.GetValue("masterEventRaidEnemyId", typeof(int));
			masterEventRaidId = (int)info.GetValue("masterEventRaidId", typeof(int));
			type = (int)info.GetValue("type", typeof(int));
			// The key "typeWeghit" has to stay spelled exactly this way on both sides, to match
			// existing serialized data.
			typeWeghit = (int)info.GetValue("typeWeghit", typeof(int));
			masterEnemyId = (int)info.GetValue("masterEnemyId", typeof(int));
		}

		public int masterEventRaidEnemyId {get; private set;}
		public int masterEventRaidId {get; private set;}
		public int type {get; private set;}
		public int typeWeghit {get; private set;}
		public int masterEnemyId {get; private set;}

		/// <summary>
		/// Writes the same five keys the deserialization constructor expects. Renaming either side
		/// alone breaks the round trip.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterEventRaidEnemyId", masterEventRaidEnemyId);
			info.AddValue("masterEventRaidId", masterEventRaidId);
			info.AddValue("type", type);
			info.AddValue("typeWeghit", typeWeghit);
			info.AddValue("masterEnemyId", masterEnemyId);
		}
	}
}
