/*
 * Holds the AchievementTrigger master table as a list of rows, each with only its
 * masterAchievementId. The serialization constructors read the values stored under the names
 * "param" and "masterAchievementId".
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// AchievementTrigger table, with the columns the game reads.
/// </summary>
[System.Serializable]
public class MasterAchievementTrigger
{
	public MasterAchievementTrigger()
		:base()
	{
		// Starts empty so a new table always has a list to read.
		param = new List<Param>();
	}
	public MasterAchievementTrigger (SerializationInfo info, StreamingContext context)
		:base()
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param {get; private set;}

	[System.Serializable]
	public class Param
	{
		public Param()
		{
		}
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterAchievementId = (int)info.GetValue("masterAchievementId", typeof(int));
		}

		public int masterAchievementId {get; private set;}
	}
}
