//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Holds friend helper reward rows, serialized whole under the key "param".
/// </summary>
[System.Serializable]
public class MasterFriendHelperReward:IMaster<MasterFriendHelperReward.Param>
{
	public MasterFriendHelperReward()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Copies the stored array into a new list. A missing "param" entry or a null array makes
	/// construction throw.
	/// </summary>
	public MasterFriendHelperReward (SerializationInfo info, StreamingContext context)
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
		/// Reads six ints by name. Every key must match GetObjectData, or deserializing what it
		/// wrote fails.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterFriendHelperRewardId = (int)info.GetValue("masterFriendHelperRewardId", typeof(int));
			helperMasterRewardId = (int)info.GetValue("helperMasterRewardId", typeof(int));
			helperDayMax = (int)info.GetValue("helperDayMax", typeof(int));
			// The key "usedMassterRewardId" must stay spelled exactly as it is on both sides to
			// match existing serialized data.
			usedMassterRewardId = (int)info.GetValue("usedMassterRewardId", typeof(int));
			usedDayMax = (int)info.GetValue("usedDayMax", typeof(int));
			scheduleId = (int)info.GetValue("scheduleId", typeof(int));
		}

		public int masterFriendHelperRewardId {get; private set;}
		public int helperMasterRewardId {get; private set;}
		public int helperDayMax {get; private set;}
		public int usedMassterRewardId {get; private set;}
		public int usedDayMax {get; private set;}
		public int scheduleId {get; private set;}

		/// <summary>
		/// Writes the six keys the deserialization constructor reads. Changing any key string on
		/// one side alone breaks the round trip.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterFriendHelperRewardId", masterFriendHelperRewardId);
			info.AddValue("helperMasterRewardId", helperMasterRewardId);
			info.AddValue("helperDayMax", helperDayMax);
			info.AddValue("usedMassterRewardId", usedMassterRewardId);
			info.AddValue("usedDayMax", usedDayMax);
			info.AddValue("scheduleId", scheduleId);
		}
	}
}
