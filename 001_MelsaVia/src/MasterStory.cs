/*
 * Holds the story table's rows, each tying a story id to a world, a schedule, a story type number
 * and a challenge count. It also declares StoryType for reading that number. MasterLoader fills
 * the rows or leaves the table empty.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Story table, with the columns the game reads.
/// </summary>
[System.Serializable]
public class MasterStory
{
	public MasterStory()
		:base()
	{
		param = new List<Param>();
	}
	public MasterStory (SerializationInfo info, StreamingContext context)
		:base()
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public List<Param> param {get; private set;}

	/// <summary>
	/// Declared without values, so Story is 0, Survival 1, Event 2 and Beginner 3; storyType is a
	/// plain int and needs a cast to compare with these.
	/// </summary>
	public enum StoryType
	{
		Story,
		Survival,
		Event,
		Beginner,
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
			masterWorldId = (int)info.GetValue("masterWorldId", typeof(int));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			storyType = (int)info.GetValue("storyType", typeof(int));
			challengeCount = (int)info.GetValue("challengeCount", typeof(int));
		}

		public int masterStoryId {get; private set;}
		public int masterWorldId {get; private set;}
		public int masterScheduleId {get; private set;}
		public int storyType {get; private set;}
		public int challengeCount {get; private set;}
	}
}
