/*
 * Holds key/value configuration rows, each with an id, and moves them to and from a
 * SerializationInfo by key name. The outer class keeps the rows in a List and stores them as an
 * array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterCommonConfig {
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// configValue is read as a plain string, and no conversion to a number or other type
		/// happens in this class.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.masterCommonConfigId = (int)info.GetValue ("masterCommonConfigId", typeof(int));
			this.configKey = (string)info.GetValue ("configKey", typeof(string));
			this.configValue = (string)info.GetValue ("configValue", typeof(string));
		}

		public int masterCommonConfigId {
			get;
			private set;
		}

		public string configKey {
			get;
			private set;
		}

		public string configValue {
			get;
			private set;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("masterCommonConfigId", this.masterCommonConfigId);
			info.AddValue ("configKey", this.configKey);
			info.AddValue ("configValue", this.configValue);
		}
	}

	public MasterCommonConfig() {
		this.param = new List<Param> ();
	}

	/// <summary>
	/// A stored array of 0 rows gives an empty list, not null.
	/// </summary>
	public MasterCommonConfig(SerializationInfo info, StreamingContext context) {
		this.param = new List<Param> ((Param[])info.GetValue("param",typeof(Param[])));
	}

	public List<Param> param {
		get;
		private set;
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue ("param", this.param.ToArray ());
	}
}
