/*
 * Holds a table whose rows carry only an adventure id, so it works as a list of ids. MasterLoader
 * keeps no id index for it, so a lookup means scanning param.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// TipEventAdventure table, with the columns the game reads.
/// </summary>
[System.Serializable]
public class MasterTipEventAdventure
{
	public MasterTipEventAdventure()
		:base()
	{
		param = new List<Param>();
	}
	public MasterTipEventAdventure (SerializationInfo info, StreamingContext context)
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
			masterAdventureId = (int)info.GetValue("masterAdventureId", typeof(int));
		}

		public int masterAdventureId {get; private set;}
	}
}
