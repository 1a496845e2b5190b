/*
 * Holds dress enhance rows as a list of Param records, each linking a masterItemId to an exp value
 * under its own row id. Param and the table read and write their values by key through
 * SerializationInfo, and the rows are saved as one Param array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterItemDressEnhance
{
	[Serializable]
	public class Param
	{
		public int masterItemDressEnhanceId
		{
			get;
			private set;
		}

		public int masterItemId
		{
			get;
			private set;
		}

		public int exp
		{
			get;
			private set;
		}

		public Param()
		{
		}

		/// <summary>
		/// All three keys are required ints, so a missing key or a null value throws before the
		/// object is complete.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterItemDressEnhanceId = (int)info.GetValue("masterItemDressEnhanceId", typeof(int));
			masterItemId = (int)info.GetValue("masterItemId", typeof(int));
			exp = (int)info.GetValue("exp", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterItemDressEnhanceId", masterItemDressEnhanceId);
			info.AddValue("masterItemId", masterItemId);
			info.AddValue("exp", exp);
		}
	}

	public List<Param> param
	{
		get;
		private set;
	}

	public MasterItemDressEnhance()
	{
		param = new List<Param>();
	}

	public MasterItemDressEnhance(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
