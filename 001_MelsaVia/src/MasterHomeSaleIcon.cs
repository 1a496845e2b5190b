/*
 * Holds sale icon rows as a list of Param records, each pairing a masterScheduleId with a
 * productIds string that is kept unparsed. Param and the table read and write their values by key
 * through SerializationInfo, and the rows are saved as one Param array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterHomeSaleIcon
{
	[Serializable]
	public class Param
	{
		public int masterScheduleId
		{
			get;
			private set;
		}

		public string productIds
		{
			get;
			private set;
		}

		public Param()
		{
		}

		/// <summary>
		/// productIds may be null after reading, but masterScheduleId must be present and non-null
		/// or the unboxing cast throws.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context)
		{
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			productIds = (string)info.GetValue("productIds", typeof(string));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterScheduleId", masterScheduleId);
			info.AddValue("productIds", productIds);
		}
	}

	public List<Param> param
	{
		get;
		private set;
	}

	public MasterHomeSaleIcon()
	{
		param = new List<Param>();
	}

	public MasterHomeSaleIcon(SerializationInfo info, StreamingContext context)
	{
		param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("param", param.ToArray());
	}
}
