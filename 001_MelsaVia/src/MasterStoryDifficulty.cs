/*
 * Holds the story difficulty table's rows, each pairing a story id with a difficulty number, and
 * declares DifficultyType for that number. MasterLoader fills the rows or leaves them empty.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// StoryDifficulty table, with the columns the game reads.
/// </summary>
[System.Serializable]
public class MasterStoryDifficulty
{
	public MasterStoryDifficulty()
		:base()
	{
		param = new List<Param>();
	}
	public MasterStoryDifficulty (SerializationInfo info, StreamingContext context)
		:base()
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param {get; private set;}

	/// <summary>
	/// Normal is 0 and Hard is 1, the same members in the same order as
	/// MasterDefine.MasterStoryDifficulty.DifficultyType.
	/// </summary>
	public enum DifficultyType
	{
		Normal,
		Hard,
	}

	[System.Serializable]
	public class Param
	{
		public Param()
		{
		}
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterStoryId = (int)info.GetValue("masterStoryId", typeof(int));
			difficultyType = (int)info.GetValue("difficultyType", typeof(int));
		}

		public int masterStoryId {get; private set;}
		public int difficultyType {get; private set;}
	}
}
