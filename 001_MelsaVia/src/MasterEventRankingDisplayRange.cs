//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Holds ranking display range rows, serialized whole under the key "param".
/// </summary>
[System.Serializable]
public class MasterEventRankingDisplayRange:IMaster<MasterEventRankingDisplayRange.Param>
{
	public MasterEventRankingDisplayRange()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Rebuilds the list from the Param[] stored under "param". A missing or null entry throws
	/// during deserialization.
	/// </summary>
	public MasterEventRankingDisplayRange (SerializationInfo info, StreamingContext context)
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
		/// Reads five ints by name. The order of reads does not matter, only the key strings do.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterEventRankingDisplayRangeId = (int)info.GetValue("masterEventRankingDisplayRangeId", typeof(int));
			masterWorldId = (int)info.GetValue("masterWorldId", typeof(int));
			menuType = (int)info.GetValue("menuType", typeof(int));
			// upperLimit and lowerLimit are taken as stored. Nothing here checks which is larger,
			// so a row with them swapped deserializes without error.
			upperLimit = (int)info.GetValue("upperLimit", typeof(int));
			lowerLimit = (int)info.GetValue("lowerLimit", typeof(int));
		}

		public int masterEventRankingDisplayRangeId {get; private set;}
		public int masterWorldId {get; private set;}
		public int menuType {get; private set;}
		public int upperLimit {get; private set;}
		public int lowerLimit {get; private set;}

		/// <summary>
		/// Writes the five keys the deserialization constructor expects.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterEventRankingDisplayRangeId", masterEventRankingDisplayRangeId);
			info.AddValue("masterWorldId", masterWorldId);
			info.AddValue("menuType", menuType);
			info.AddValue("upperLimit", upperLimit);
			info.AddValue("lowerLimit", lowerLimit);
		}
	}
}
