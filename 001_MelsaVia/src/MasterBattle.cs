/*
 * Holds the battle table's rows, each linking a battle id to a quest, a difficulty number and a
 * loading info id. MasterLoader fills it through the serialization constructor, and the
 * parameterless one gives an empty table.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Battle table, with the columns the game reads.
/// </summary>
[System.Serializable]
public class MasterBattle
{
	public MasterBattle()
		:base()
	{
		param = new List<Param>();
	}
	public MasterBattle (SerializationInfo info, StreamingContext context)
		:base()
	{
		// Copies the loaded Param array into a new list, so a table with zero rows still has a
		// usable, empty list.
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
			masterBattleId = (int)info.GetValue("masterBattleId", typeof(int));
			masterQuestId = (int)info.GetValue("masterQuestId", typeof(int));
			difficultyType = (int)info.GetValue("difficultyType", typeof(int));
			masterLoadingInfoId = (int)info.GetValue("masterLoadingInfoId", typeof(int));
		}

		public int masterBattleId {get; private set;}
		public int masterQuestId {get; private set;}
		public int difficultyType {get; private set;}
		public int masterLoadingInfoId {get; private set;}
	}
}
