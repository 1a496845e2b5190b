//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Holds reward rows, one list serialized under "param".
/// </summary>
[System.Serializable]
public class MasterEventReward
{
	public MasterEventReward()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Copies the stored Param[] into a fresh list, throwing if the key is absent or the array is
	/// null.
	/// </summary>
	public MasterEventReward (SerializationInfo info, StreamingContext context)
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
		/// Reads six ints by key. Unset rows from the parameterless constructor hold zero in each.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterEventRewardId = (int)info.GetValue("masterEventRewardId", typeof(int));
			category = (int)info.GetValue("category", typeof(int));
			// The dress, item and live2d ids are all read and kept together. Nothing in this class
			// picks one of them based on category.
			masterDressId = (int)info.GetValue("masterDressId", typeof(int));
			masterItemId = (int)info.GetValue("masterItemId", typeof(int));
			masterLive2dId = (int)info.GetValue("masterLive2dId", typeof(int));
			itemNum = (int)info.GetValue("itemNum", typeof(int));
		}

		public int masterEventRewardId {get; private set;}
		public int category {get; private set;}
		public int masterDressId {get; private set;}
		public int masterItemId {get; private set;}
		public int masterLive2dId {get; private set;}
		public int itemNum {get; private set;}

		/// <summary>
		/// Writes the six keys the constructor reads. The write order is irrelevant because reads
		/// go by name.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterEventRewardId", masterEventRewardId);
			info.AddValue("category", category);
			info.AddValue("masterDressId", masterDressId);
			info.AddValue("masterItemId", masterItemId);
			info.AddValue("masterLive2dId", masterLive2dId);
			info.AddValue("itemNum", itemNum);
		}
	}
}
