/*
 * Holds item present rows as a list of Param records. Each record pairs a masterItemId with a
 * masterCharacterId, together with priority, ratio, effect strings and two parallel groups of
 * values, normal and special. Every property is assigned only inside Param, either from defaults
 * or from a SerializationInfo that GetObjectData fills with the same twenty keys. The table keeps
 * the rows in a List and saves them as one Param array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterItemPresent
{
	[Serializable]
	public class Param
	{
		public int masterItemPresentId
		{
			get;
			private set;
		}

		public int masterItemId
		{
			get;
			private set;
		}

		public int masterCharacterId
		{
			get;
			private set;
		}

		public int priority
		{
			get;
			private set;
		}

		/// <summary>
		/// priority and ratio are stored as raw ints, and no ordering or weighting is applied to
		/// them in this class.
		/// </summary>
		public int ratio
		{
			get;
			private set;
		}

		public string description
		{
			get;
			private set;
		}

		public int masterCharacterReactionId
		{
			get;
			private set;
		}

		public int masterAdventureId
		{
			get;
			private set;
		}

		public string effectColor
		{
			get;
			private set;
		}

		public string effectType
		{
			get;
			private set;
		}

		/// <summary>
		/// The normal and special groups each hold a flag, a RelianceExp amount, an item id and an
		/// item count. Each group is kept as four separate ints with matching names, so both groups
		/// are read and written the same way.
		/// </summary>
		public int normalFlag
		{
			get;
			private set;
		}

		public int normalRelianceExp
		{
			get;
			private set;
		}

		public int normalMasterItemId
		{
			get;
			private set;
		}

		public int normalMasterItemNum
		{
			get;
			private set;
		}

		/// <summary>
		/// specialFlag is an int like normalFlag, not a bool, and its value is passed through as
		/// stored.
		/// </summary>
		public int specialFlag
		{
			get;
			private set;
		}

		public int specialRelianceExp
		{
			get;
			private set;
		}

		public int specialMasterItemId
		{
			get;
			private set;
		}

		public int specialMasterItemNum
		{
			get;
			private set;
		}

		public int masterCharacterTalkId
		{
			get;
			private set;
		}

		public int masterScheduleId
		{
			get;
			private set;
		}

		public Param()
		{
		}

		/// <summary>
		/// Reads the twenty keys GetObjectData writes. A missing key throws, and a null under any
		/// of the seventeen int keys fails on unboxing, while description, effectColor and
		/// effectType may be null.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterItemPresentId = (int)info.GetValue("masterItemPresentId", typeof(int));
			masterItemId = (int)info.GetValue("masterItemId", typeof(int));
			masterCharacterId = (int)info.GetValue("masterCharacterId", typeof(int));
			priority = (int)info.GetValue("priority", typeof(int));
			ratio = (int)info.GetValue("ratio", typeof(int));
			description = (string)info.GetValue("description", typeof(string));
			masterCharacterReactionId = (int)info.GetValue("masterCharacterReactionId", typeof(int));
			masterAdventureId = (int)info.GetValue("masterAdventureId", typeof(int));
			effectColor = (string)info.GetValue("effectColor", typeof(string));
			effectType = (string)info.GetValue("effectType", typeof(string));
			normalFlag = (int)info.GetValue("normalFlag", typeof(int));
			normalRelianceExp = (int)info.GetValue("normalRelianceExp", typeof(int));
			normalMasterItemId = (int)info.GetValue("normalMasterItemId", typeof(int));
			normalMasterItemNum = (int)info.GetValue("normalMasterItemNum", typeof(int));
			specialFlag = (int)info.GetValue("specialFlag", typeof(int));
			specialRelianceExp = (int)info.GetValue("specialRelianceExp", typeof(int));
			specialMasterItemId = (int)info.GetValue("specialMasterItemId", typeof(int));
			specialMasterItemNum = (int)info.GetValue("specialMasterItemNum", typeof(int));
			masterCharacterTalkId = (int)info.GetValue("masterCharacterTalkId", typeof(int));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterItemPresentId", masterItemPresentId);
			info.AddValue("masterItemId", masterItemId);
			info.AddValue("masterCharacterId", masterCharacterId);
			info.AddValue("priority", priority);
			info.AddValue("ratio", ratio);
			info.AddValue("description", description);
			info.AddValue("masterCharacterReactionId", masterCharacterReactionId);
			info.AddValue("masterAdventureId", masterAdventureId);
			info.AddValue("effectColor", effectColor);
			info.AddValue("effectType", effectType);
			info.AddValue("normalFlag", normalFlag);
			info.AddValue("normalRelianceExp", normalRelianceExp);
			info.AddValue("normalMasterItemId", normalMasterItemId);
			info.AddValue("normalMasterItemNum", normalMasterItemNum);
			info.AddValue("specialFlag", specialFlag);
			info.AddValue("specialRelianceExp", specialRelianceExp);
			info.AddValue("specialMasterItemId", specialMasterItemId);
			info.AddValue("specialMasterItemNum", specialMasterItemNum);
			info.AddValue("masterCharacterTalkId", masterCharacterTalkId);
			info.AddValue("masterScheduleId", masterScheduleId);
		}
	}

	public List<Param> param
	{
		get;
		private set;
	}

	/// <summary>
	/// The table starts with an empty list whose reference cannot be replaced from outside, though
	/// rows can still be added through the list itself.
	/// </summary>
	public MasterItemPresent()
	{
		param = new List<Param>();
	}

	public MasterItemPresent(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
