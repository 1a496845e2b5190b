//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Holds ranking reward rows, with the same one-list layout serialized under "param".
/// </summary>
[System.Serializable]
public class MasterEventRankingReward
{
	public MasterEventRankingReward()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Copies the stored array into a new list. An absent key or a null array makes construction
	/// throw, and no empty table results.
	/// </summary>
	public MasterEventRankingReward (SerializationInfo info, StreamingContext context)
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
		/// Reads eleven ints by key. A default-constructed Param has all eleven at zero, and only
		/// these constructors can set them.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterEventRankingRewardId = (int)info.GetValue("masterEventRankingRewardId", typeof(int));
			masterWorldId = (int)info.GetValue("masterWorldId", typeof(int));
			rewardType = (int)info.GetValue("rewardType", typeof(int));
			// upperLimit and lowerLimit are stored as given, with no check that they form a valid
			// range.
			upperLimit = (int)info.GetValue("upperLimit", typeof(int));
			lowerLimit = (int)info.GetValue("lowerLimit", typeof(int));
			rewardPoint = (int)info.GetValue("rewardPoint", typeof(int));
			// The five reward slots share the name of MasterEventReward.Param.masterEventRewardId
			// and are kept as separate ints. Nothing here skips, deduplicates or looks them up.
			masterEventRewardId1 = (int)info.GetValue("masterEventRewardId1", typeof(int));
			masterEventRewardId2 = (int)info.GetValue("masterEventRewardId2", typeof(int));
			masterEventRewardId3 = (int)info.GetValue("masterEventRewardId3", typeof(int));
			masterEventRewardId4 = (int)info.GetValue("masterEventRewardId4", typeof(int));
			masterEventRewardId5 = (int)info.GetValue("masterEventRewardId5", typeof(int));
		}

		public int masterEventRankingRewardId {get; private set;}
		public int masterWorldId {get; private set;}
		public int rewardType {get; private set;}
		public int upperLimit {get; private set;}
		public int lowerLimit {get; private set;}
		public int rewardPoint {get; private set;}
		public int masterEventRewardId1 {get; private set;}
		public int masterEventRewardId2 {get; private set;}
		public int masterEventRewardId3 {get; private set;}
		public int masterEventRewardId4 {get; private set;}
		public int masterEventRewardId5 {get; private set;}

		/// <summary>
		/// Writes the eleven keys under the names the constructor reads. A field added to one side
		/// only is lost or makes deserializing throw.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterEventRankingRewardId", masterEventRankingRewardId);
			info.AddValue("masterWorldId", masterWorldId);
			info.AddValue("rewardType", rewardType);
			info.AddValue("upperLimit", upperLimit);
			info.AddValue("lowerLimit", lowerLimit);
			info.AddValue("rewardPoint", rewardPoint);
			info.AddValue("masterEventRewardId1", masterEventRewardId1);
			info.AddValue("masterEventRewardId2", masterEventRewardId2);
			info.AddValue("masterEventRewardId3", masterEventRewardId3);
			info.AddValue("masterEventRewardId4", masterEventRewardId4);
			info.AddValue("masterEventRewardId5", masterEventRewardId5);
		}
	}
}
