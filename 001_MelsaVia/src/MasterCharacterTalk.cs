/*
 * Holds a table of character talk rows as a list of Param records and moves that table to and from
 * a SerializationInfo by key name. Each Param carries ids, counters, message and voice strings and
 * three play times as read-only properties. The only code that assigns those properties is the
 * (SerializationInfo, StreamingContext) constructor, which reads every value back under the key
 * GetObjectData wrote it with. The outer class does the same for the whole table: it stores the
 * list as a Param array under "param" and rebuilds a List from that array, so row order survives a
 * round trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterCharacterTalk {
	/// <summary>
	/// One talk row. Every setter is private, so a Param made with the parameterless constructor
	/// keeps its defaults: 0 for the ints, 0.0 for the play times and null for message and voice.
	/// </summary>
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// Looks up each value by the exact key GetObjectData uses. SerializationInfo.GetValue
		/// throws a SerializationException when a key is absent, so renaming or dropping a key on
		/// only one side breaks reading.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.masterCharacterTalkId = (int)info.GetValue ("masterCharacterTalkId", typeof(int));
			this.masterCharacterId = (int)info.GetValue ("masterCharacterId", typeof(int));
			this.masterLive2dId = (int)info.GetValue ("masterLive2dId", typeof(int));
			this.live2dType = (int)info.GetValue ("live2dType", typeof(int));
			this.masterRaraRankId = (int)info.GetValue ("masterRaraRankId", typeof(int));
			this.masterLocationId = (int)info.GetValue ("masterLocationId", typeof(int));
			this.masterScheduleId = (int)info.GetValue ("masterScheduleId", typeof(int));
			this.ratio = (int)info.GetValue ("ratio", typeof(int));
			this.action = (int)info.GetValue ("action", typeof(int));
			this.actionCount = (int)info.GetValue ("actionCount", typeof(int));
			this.variation = (int)info.GetValue ("variation", typeof(int));
			this.expression = (int)info.GetValue ("expression", typeof(int));
			this.motion = (int)info.GetValue ("motion", typeof(int));
			// A string stored as null comes back as null, so message and voice can be null.
			this.message = (string)info.GetValue ("message", typeof(string));
			this.voice = (string)info.GetValue ("voice", typeof(string));
			this.motionPlayTime = (double)info.GetValue ("motionPlayTime", typeof(double));
			this.talkPlayTime = (double)info.GetValue ("talkPlayTime", typeof(double));
			this.messagePlayTime = (double)info.GetValue ("messagePlayTime", typeof(double));
			this.mission = (int)info.GetValue ("mission", typeof(int));
			this.masterRaraRankExpireId = (int)info.GetValue ("masterRaraRankExpireId", typeof(int));
		}

		public int masterCharacterTalkId {
			get;
			private set;
		}

		public int masterCharacterId {
			get;
			private set;
		}

		public int masterLive2dId {
			get;
			private set;
		}

		public int live2dType {
			get;
			private set;
		}

		public int masterRaraRankId {
			get;
			private set;
		}

		public int masterLocationId {
			get;
			private set;
		}

		public int masterScheduleId {
			get;
			private set;
		}

		public int ratio {
			get;
			private set;
		}

		public int action {
			get;
			private set;
		}

		public int actionCount {
			get;
			private set;
		}

		public int variation {
			get;
			private set;
		}

		public int expression {
			get;
			private set;
		}

		public int motion {
			get;
			private set;
		}

		public string message {
			get;
			private set;
		}

		public string voice {
			get;
			private set;
		}

		public double motionPlayTime {
			get;
			private set;
		}

		public double talkPlayTime {
			get;
			private set;
		}

		public double messagePlayTime {
			get;
			private set;
		}

		public int mission {
			get;
			private set;
		}

		public int masterRaraRankExpireId {
			get;
			private set;
		}

		/// <summary>
		/// Writes all twenty values under the keys the constructor reads. A new property needs the
		/// same key added in both methods.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("masterCharacterTalkId", this.masterCharacterTalkId);
			info.AddValue ("masterCharacterId", this.masterCharacterId);
			info.AddValue ("masterLive2dId", this.masterLive2dId);
			info.AddValue ("live2dType", this.live2dType);
			info.AddValue ("masterRaraRankId", this.masterRaraRankId);
			info.AddValue ("masterLocationId", this.masterLocationId);
			info.AddValue ("masterScheduleId", this.masterScheduleId);
			info.AddValue ("ratio", this.ratio);
			info.AddValue ("action", this.action);
			info.AddValue ("actionCount", this.actionCount);
			info.AddValue ("variation", this.variation);
			info.AddValue ("expression", this.expression);
			info.AddValue ("motion", this.motion);
			info.AddValue ("message", this.message);
			info.AddValue ("voice", this.voice);
			info.AddValue ("motionPlayTime", this.motionPlayTime);
			info.AddValue ("talkPlayTime", this.talkPlayTime);
			info.AddValue ("messagePlayTime", this.messagePlayTime);
			info.AddValue ("mission", this.mission);
			info.AddValue ("masterRaraRankExpireId", this.masterRaraRankExpireId);
		}
	}

	/// <summary>
	/// Starts with an empty, non-null list so rows can be added at once.
	/// </summary>
	public MasterCharacterTalk() {
		this.param = new List<Param> ();
	}

	/// <summary>
	/// Copies the stored array into a new List. A stored array of 3 rows gives Count 3 in the same
	/// order, and a null "param" makes the List constructor throw ArgumentNullException.
	/// </summary>
	public MasterCharacterTalk(SerializationInfo info, StreamingContext context) {
		this.param = new List<Param> ((Param[])info.GetValue("param",typeof(Param[])));
	}

	/// <summary>
	/// Only the reference is private to set; the returned List can still be changed in place.
	/// </summary>
	public List<Param> param {
		get;
		private set;
	}

	/// <summary>
	/// ToArray takes a snapshot, so rows added or removed after this call are not in the stored
	/// array.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue ("param", this.param.ToArray ());
	}
}
