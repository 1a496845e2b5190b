//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Holds encounter rows. The pattern matches the other tables: one list, serialized whole under
/// "param".
/// </summary>
[System.Serializable]
public class MasterEventRaidEncount:IMaster<MasterEventRaidEncount.Param>
{
	public MasterEventRaidEncount()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Copies the stored array into a fresh list. An absent key or a null array fails here and does
	/// not produce an empty table.
	/// </summary>
	public MasterEventRaidEncount (SerializationInfo info, StreamingContext context)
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
		/// Reads nine ints by name. A row made with the parameterless constructor has all nine at
		/// zero.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterEventRaidEncountId = (int)info.GetValue("masterEventRaidEncountId", typeof(int));
			masterEventRaidId = (int)info.GetValue("masterEventRaidId", typeof(int));
			masterWorldId = (int)info.GetValue("masterWorldId", typeof(int));
			masterBattleId = (int)info.GetValue("masterBattleId", typeof(int));
			masterQuestId = (int)info.GetValue("masterQuestId", typeof(int));
			// The four ratio values are stored as plain ints. Nothing here requires them to be
			// non-negative or to add up to any total, so any such rule must be kept by whoever
			// builds or reads the data.
			missingRatio = (int)info.GetValue("missingRatio", typeof(int));
			normalRatio = (int)info.GetValue("normalRatio", typeof(int));
			strongRatio = (int)info.GetValue("strongRatio", typeof(int));
			rareRatio = (int)info.GetValue("rareRatio", typeof(int));
		}

		public int masterEventRaidEncountId {get; private set;}
		public int masterEventRaidId {get; private set;}
		public int masterWorldId {get; private set;}
		public int masterBattleId {get; private set;}
		public int masterQuestId {get; private set;}
		public int missingRatio {get; private set;}
		public int normalRatio {get; private set;}
		public int strongRatio {get; private set;}
		public int rareRatio {get; private set;}

		/// <summary>
		/// Emits the nine keys under the same names the constructor reads. The write order has no
		/// effect, because reads go by name.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterEventRaidEncountId", masterEventRaidEncountId);
			info.AddValue("masterEventRaidId", masterEventRaidId);
			info.AddValue("masterWorldId", masterWorldId);
			info.AddValue("masterBattleId", masterBattleId);
			info.AddValue("masterQuestId", masterQuestId);
			info.AddValue("missingRatio", missingRatio);
			info.AddValue("normalRatio", normalRatio);
			info.AddValue("strongRatio", strongRatio);
			info.AddValue("rareRatio", rareRatio);
		}
	}
}
