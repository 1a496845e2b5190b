/*
 * Holds dress retype rows as a list of Param records, each tying a masterCharacterId and a rarity
 * to a masterItemId under its own row id. Param and the table read and write their values by key
 * through SerializationInfo, and the rows are saved as one Param array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterItemDressRetype
{
	[Serializable]
	public class Param
	{
		public int masterItemDressRetypeId
		{
			get;
			private set;
		}

		public int masterCharacterId
		{
			get;
			private set;
		}

		public int rarity
		{
			get;
			private set;
		}

		public int masterItemId
		{
			get;
			private set;
		}

		public Param()
		{
		}

		public Param(SerializationInfo info, StreamingContext context)
		{
			masterItemDressRetypeId = (int)info.GetValue("masterItemDressRetypeId", typeof(int));
			masterCharacterId = (int)info.GetValue("masterCharacterId", typeof(int));
			rarity = (int)info.GetValue("rarity", typeof(int));
			masterItemId = (int)info.GetValue("masterItemId", typeof(int));
		}

		/// <summary>
		/// Each AddValue key must match the string the SerializationInfo constructor reads, so
		/// renaming only one side makes reading throw for that key.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterItemDressRetypeId", masterItemDressRetypeId);
			info.AddValue("masterCharacterId", masterCharacterId);
			info.AddValue("rarity", rarity);
			info.AddValue("masterItemId", masterItemId);
		}
	}

	public List<Param> param
	{
		get;
		private set;
	}

	public MasterItemDressRetype()
	{
		param = new List<Param>();
	}

	public MasterItemDressRetype(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
