//auto generated
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


/// <summary>
/// Has the same list-of-rows shape as the other tables, but declares no base type, so :base() here
/// runs object's constructor.
/// </summary>
[System.Serializable]
public class MasterEventMission
{
	public MasterEventMission()
		:base()
	{
		param = new List<Param>();
	}
	/// <summary>
	/// Rebuilds the list from the Param[] stored under "param". A missing key or a null array
	/// throws instead of leaving an empty list.
	/// </summary>
	public MasterEventMission (SerializationInfo info, StreamingContext context)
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
		/// The four values are set only here. A Param built with the parameterless constructor
		/// keeps all four at zero, and the private setters stop outside code from changing them.
		/// </summary>
		public Param (SerializationInfo info, StreamingContext context)
		{
			masterEventMissionId = (int)info.GetValue("masterEventMissionId", typeof(int));
			missionType = (int)info.GetValue("missionType", typeof(int));
			missionIntValue = (int)info.GetValue("missionIntValue", typeof(int));
			addPoint = (int)info.GetValue("addPoint", typeof(int));
		}

		public int masterEventMissionId {get; private set;}
		public int missionType {get; private set;}
		public int missionIntValue {get; private set;}
		public int addPoint {get; private set;}

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("masterEventMissionId", masterEventMissionId);
			info.AddValue("missionType", missionType);
			info.AddValue("missionIntValue", missionIntValue);
			info.AddValue("addPoint", addPoint);
		}
	}
}
