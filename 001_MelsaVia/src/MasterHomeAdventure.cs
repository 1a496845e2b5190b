/*
 * Holds home adventure rows as a list of Param records, each a set of six int values. They can be
 * read from outside but are assigned only inside Param. Each Param reads and writes its values by
 * key through SerializationInfo. The outer table saves the rows as one Param array under "param"
 * and rebuilds a List from it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterHomeAdventure
{
	[Serializable]
	public class Param
	{
		public int masterHomeAdventureId
		{
			get;
			private set;
		}

		public int masterAdventureId
		{
			get;
			private set;
		}

		public int requiredMasterBattleId
		{
			get;
			private set;
		}

		public int requiredMasterAdventureId
		{
			get;
			private set;
		}

		public int priority
		{
			get;
			private set;
		}

		public int masterScheduleId
		{
			get;
			private set;
		}

		/// <summary>
		/// Every property stays 0 after this constructor, because nothing outside Param can assign
		/// them.
		/// </summary>
		public Param()
		{
		}

		public Param(SerializationInfo info, StreamingContext context)
		{
			masterHomeAdventureId = (int)info.GetValue("masterHomeAdventureId", typeof(int));
			masterAdventureId = (int)info.GetValue("masterAdventureId", typeof(int));
			requiredMasterBattleId = (int)info.GetValue("requiredMasterBattleId", typeof(int));
			requiredMasterAdventureId = (int)info.GetValue("requiredMasterAdventureId", typeof(int));
			priority = (int)info.GetValue("priority", typeof(int));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterHomeAdventureId", masterHomeAdventureId);
			info.AddValue("masterAdventureId", masterAdventureId);
			info.AddValue("requiredMasterBattleId", requiredMasterBattleId);
			info.AddValue("requiredMasterAdventureId", requiredMasterAdventureId);
			info.AddValue("priority", priority);
			info.AddValue("masterScheduleId", masterScheduleId);
		}
	}

	public List<Param> param
	{
		get;
		private set;
	}

	public MasterHomeAdventure()
	{
		param = new List<Param>();
	}

	/// <summary>
	/// A missing "param" key makes GetValue throw, and a null array makes the List constructor
	/// throw, so such input never yields an empty table.
	/// </summary>
	public MasterHomeAdventure(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
