/*
 * Holds dress level rows, each giving, for a dressLevelType and a level, added hp, mp, attack,
 * defense and combo count and an expCumulative value. Rows move to and from a SerializationInfo by
 * key name. The outer class stores them as an array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDressLevel {
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// Reads the nine ints by name. A missing key throws SerializationException, and a Param
		/// made with the parameterless constructor has all nine at 0.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.masterDressLevelId = (int)info.GetValue ("masterDressLevelId", typeof(int));
			this.dressLevelType = (int)info.GetValue ("dressLevelType", typeof(int));
			this.level = (int)info.GetValue ("level", typeof(int));
			this.addHp = (int)info.GetValue ("addHp", typeof(int));
			this.addMp = (int)info.GetValue ("addMp", typeof(int));
			this.addAttack = (int)info.GetValue ("addAttack", typeof(int));
			this.addDefense = (int)info.GetValue ("addDefense", typeof(int));
			this.addComboCount = (int)info.GetValue ("addComboCount", typeof(int));
			// expCumulative is read as a plain int like the others, with no check against the
			// other rows.
			this.expCumulative = (int)info.GetValue ("expCumulative", typeof(int));
		}

		public int masterDressLevelId {
			get;
			private set;
		}

		public int dressLevelType {
			get;
			private set;
		}

		public int level {
			get;
			private set;
		}

		public int addHp {
			get;
			private set;
		}

		public int addMp {
			get;
			private set;
		}

		public int addAttack {
			get;
			private set;
		}

		public int addDefense {
			get;
			private set;
		}

		public int addComboCount {
			get;
			private set;
		}

		public int expCumulative {
			get;
			private set;
		}

		/// <summary>
		/// Each key matches the one the constructor reads; changing a key on one side only breaks
		/// reading.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("masterDressLevelId", this.masterDressLevelId);
			info.AddValue ("dressLevelType", this.dressLevelType);
			info.AddValue ("level", this.level);
			info.AddValue ("addHp", this.addHp);
			info.AddValue ("addMp", this.addMp);
			info.AddValue ("addAttack", this.addAttack);
			info.AddValue ("addDefense", this.addDefense);
			info.AddValue ("addComboCount", this.addComboCount);
			info.AddValue ("expCumulative", this.expCumulative);
		}
	}

	public MasterDressLevel() {
		this.param = new List<Param> ();
	}

	/// <summary>
	/// A stored array of 5 rows gives a list of Count 5 in the same order.
	/// </summary>
	public MasterDressLevel(SerializationInfo info, StreamingContext context) {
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
