//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Holds time score rows and declares no base type, so :base() runs object's constructor.
/// </summary>
[System.Serializable]
public class MasterEventTimeScore
{
	public MasterEventTimeScore()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Rebuilds the list from the stored Param[]. An absent or null entry throws.
	/// </summary>
	public MasterEventTimeScore (SerializationInfo info, StreamingContext context)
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
		/// Reads the id and two coefficients by key. A default Param has all three at zero.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterEventTimeScoreId = (int)info.GetValue("masterEventTimeScoreId", typeof(int));
			// Both coefficients are plain ints, and no scaling or range check is applied to them
			// in this class.
			eventCoefficient1 = (int)info.GetValue("eventCoefficient1", typeof(int));
			eventCoefficient2 = (int)info.GetValue("eventCoefficient2", typeof(int));
		}

		public int masterEventTimeScoreId {get; private set;}
		public int eventCoefficient1 {get; private set;}
		public int eventCoefficient2 {get; private set;}

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterEventTimeScoreId", masterEventTimeScoreId);
			info.AddValue("eventCoefficient1", eventCoefficient1);
			info.AddValue("eventCoefficient2", eventCoefficient2);
		}
	}
}
