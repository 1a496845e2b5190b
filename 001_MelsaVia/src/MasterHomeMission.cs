/*
 * Holds home mission rows as a list of Param records that mix text fields, target settings, item
 * and dress ids, and links to a previous and a next row by id. The values are read-only from
 * outside Param and are assigned only when Param is rebuilt from a SerializationInfo, whose keys
 * match those GetObjectData writes one for one. The outer table keeps the rows in a List and saves
 * them as a single Param array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterHomeMission
{
	[Serializable]
	public class Param
	{
		public int masterHomeMissionId
		{
			get;
			private set;
		}

		public string title
		{
			get;
			private set;
		}

		public string description
		{
			get;
			private set;
		}

		public string category
		{
			get;
			private set;
		}

		public string missionType
		{
			get;
			private set;
		}

		/// <summary>
		/// missionTypeTargetIds is kept as one raw string, and nothing in this class splits or
		/// parses it.
		/// </summary>
		public string missionTypeTargetIds
		{
			get;
			private set;
		}

		public int missionTypeTargetValue
		{
			get;
			private set;
		}

		public int masterItemId
		{
			get;
			private set;
		}

		public int masterDressId
		{
			get;
			private set;
		}

		public int num
		{
			get;
			private set;
		}

		/// <summary>
		/// previousMasterHomeMissionId and nextMasterHomeMissionId are plain ints, and nothing here
		/// checks that they name rows present in param.
		/// </summary>
		public int previousMasterHomeMissionId
		{
			get;
			private set;
		}

		public int nextMasterHomeMissionId
		{
			get;
			private set;
		}

		/// <summary>
		/// repeatableFlag is stored as a string rather than a bool and is passed through unchanged.
		/// </summary>
		public string repeatableFlag
		{
			get;
			private set;
		}

		public int masterScheduleId
		{
			get;
			private set;
		}

		public int updateMasterScheduleId
		{
			get;
			private set;
		}

		public Param()
		{
		}

		/// <summary>
		/// Lookup is by key, so the order of these reads does not matter. A missing key throws, and
		/// a null under any int key fails on unboxing, while the six string values may be null.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterHomeMissionId = (int)info.GetValue("masterHomeMissionId", typeof(int));
			title = (string)info.GetValue("title", typeof(string));
			description = (string)info.GetValue("description", typeof(string));
			category = (string)info.GetValue("category", typeof(string));
			missionType = (string)info.GetValue("missionType", typeof(string));
			missionTypeTargetIds = (string)info.GetValue("missionTypeTargetIds", typeof(string));
			missionTypeTargetValue = (int)info.GetValue("missionTypeTargetValue", typeof(int));
			masterItemId = (int)info.GetValue("masterItemId", typeof(int));
			masterDressId = (int)info.GetValue("masterDressId", typeof(int));
			num = (int)info.GetValue("num", typeof(int));
			previousMasterHomeMissionId = (int)info.GetValue("previousMasterHomeMissionId", typeof(int));
			nextMasterHomeMissionId = (int)info.GetValue("nextMasterHomeMissionId", typeof(int));
			repeatableFlag = (string)info.GetValue("repeatableFlag", typeof(string));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			updateMasterScheduleId = (int)info.GetValue("updateMasterScheduleId", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterHomeMissionId", masterHomeMissionId);
			info.AddValue("title", title);
			info.AddValue("description", description);
			info.AddValue("category", category);
			info.AddValue("missionType", missionType);
			info.AddValue("missionTypeTargetIds", missionTypeTargetIds);
			info.AddValue("missionTypeTargetValue", missionTypeTargetValue);
			info.AddValue("masterItemId", masterItemId);
			info.AddValue("masterDressId", masterDressId);
			info.AddValue("num", num);
			info.AddValue("previousMasterHomeMissionId", previousMasterHomeMissionId);
			info.AddValue("nextMasterHomeMissionId", nextMasterHomeMissionId);
			info.AddValue("repeatableFlag", repeatableFlag);
			info.AddValue("masterScheduleId", masterScheduleId);
			info.AddValue("updateMasterScheduleId", updateMasterScheduleId);
		}
	}

	public List<Param> param
	{
		get;
		private set;
	}

	public MasterHomeMission()
	{
		param = new List<Param>();
	}

	public MasterHomeMission(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	/// <summary>
	/// The array written here is what the SerializationInfo constructor casts back to Param[], so
	/// storing any other type under "param" would make that cast fail.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
