/*
 * Holds dress leader skill rows, each with a name, a description, And and Or condition strings and
 * six int stat values, and moves them to and from a SerializationInfo by key name. Param values
 * are set only by the reading constructor. The outer class keeps the rows in a List and stores
 * them as an array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDressLeaderSkill {
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// Reads each value by name, so the order of the reads is free, but every key must match
		/// GetObjectData exactly.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.masterDressLeaderSkillId = (int)info.GetValue ("masterDressLeaderSkillId", typeof(int));
			this.masterDressLeaderSkillName = (string)info.GetValue ("masterDressLeaderSkillName", typeof(string));
			this.description = (string)info.GetValue ("description", typeof(string));
			// The condition lists are kept as raw strings, and no parsing of them happens here.
			this.targetConditionAndList = (string)info.GetValue ("targetConditionAndList", typeof(string));
			this.targetConditionOrList = (string)info.GetValue ("targetConditionOrList", typeof(string));
			this.hp = (int)info.GetValue ("hp", typeof(int));
			this.mp = (int)info.GetValue ("mp", typeof(int));
			this.atk = (int)info.GetValue ("atk", typeof(int));
			this.def = (int)info.GetValue ("def", typeof(int));
			// The keys "normal_atk" and "spell_atk" include the underscore, so they must keep it
			// on both sides.
			this.normal_atk = (int)info.GetValue ("normal_atk", typeof(int));
			this.spell_atk = (int)info.GetValue ("spell_atk", typeof(int));
		}

		public int masterDressLeaderSkillId {
			get;
			private set;
		}

		public string masterDressLeaderSkillName {
			get;
			private set;
		}

		public string description {
			get;
			private set;
		}

		public string targetConditionAndList {
			get;
			private set;
		}

		public string targetConditionOrList {
			get;
			private set;
		}

		public int hp {
			get;
			private set;
		}

		public int mp {
			get;
			private set;
		}

		public int atk {
			get;
			private set;
		}

		public int def {
			get;
			private set;
		}

		public int normal_atk {
			get;
			private set;
		}

		public int spell_atk {
			get;
			private set;
		}

		/// <summary>
		/// Writes the eleven values under the same keys the constructor reads.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("masterDressLeaderSkillId", this.masterDressLeaderSkillId);
			info.AddValue ("masterDressLeaderSkillName", this.masterDressLeaderSkillName);
			info.AddValue ("description", this.description);
			info.AddValue ("targetConditionAndList", this.targetConditionAndList);
			info.AddValue ("targetConditionOrList", this.targetConditionOrList);
			info.AddValue ("hp", this.hp);
			info.AddValue ("mp", this.mp);
			info.AddValue ("atk", this.atk);
			info.AddValue ("def", this.def);
			info.AddValue ("normal_atk", this.normal_atk);
			info.AddValue ("spell_atk", this.spell_atk);
		}
	}

	public MasterDressLeaderSkill() {
		this.param = new List<Param> ();
	}

	/// <summary>
	/// A missing "param" key throws SerializationException.
	/// </summary>
	public MasterDressLeaderSkill(SerializationInfo info, StreamingContext context) {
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
