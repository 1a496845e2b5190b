/*
 * Holds item rows as a list of Param records with an id, a name and description, numeric category,
 * rarity and type codes, a schedule id and a thumbnail flag. Values are assigned only inside
 * Param: they are either left at their defaults or read by key from a SerializationInfo that
 * GetObjectData fills with the same keys. The table saves its rows as one Param array under
 * "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterItem
{
	[Serializable]
	public class Param
	{
		public int masterItemId
		{
			get;
			private set;
		}

		public string itemName
		{
			get;
			private set;
		}

		public int category
		{
			get;
			private set;
		}

		public string description
		{
			get;
			private set;
		}

		public int assetId
		{
			get;
			private set;
		}

		public int rarity
		{
			get;
			private set;
		}

		public int itemType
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
		/// isShowThumbnail is the only bool in this record, and it is false when the parameterless
		/// constructor is used.
		/// </summary>
		public bool isShowThumbnail
		{
			get;
			private set;
		}

		public Param()
		{
		}

		public Param(SerializationInfo info, StreamingContext context)
		{
			masterItemId = (int)info.GetValue("masterItemId", typeof(int));
			itemName = (string)info.GetValue("itemName", typeof(string));
			category = (int)info.GetValue("category", typeof(int));
			description = (string)info.GetValue("description", typeof(string));
			assetId = (int)info.GetValue("assetId", typeof(int));
			rarity = (int)info.GetValue("rarity", typeof(int));
			itemType = (int)info.GetValue("itemType", typeof(int));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			// A missing key or a null stored value makes this unboxing cast throw.
			isShowThumbnail = (bool)info.GetValue("isShowThumbnail", typeof(bool));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterItemId", masterItemId);
			info.AddValue("itemName", itemName);
			info.AddValue("category", category);
			info.AddValue("description", description);
			info.AddValue("assetId", assetId);
			info.AddValue("rarity", rarity);
			info.AddValue("itemType", itemType);
			info.AddValue("masterScheduleId", masterScheduleId);
			info.AddValue("isShowThumbnail", isShowThumbnail);
		}
	}

	public List<Param> param
	{
		get;
		private set;
	}

	/// <summary>
	/// The list starts empty, and because it has no public setter it can be filled only through the
	/// list's own methods.
	/// </summary>
	public MasterItem()
	{
		param = new List<Param>();
	}

	public MasterItem(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
