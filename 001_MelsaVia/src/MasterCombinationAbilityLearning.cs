/*
 * Holds rows that link a battle, an adventure and a schedule id to a combination ability id and a
 * target character id string. Each Param is filled only by its SerializationInfo constructor. The
 * outer class keeps the rows in a List and writes them as an array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterCombinationAbilityLearning {
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// Reads the five values by name. A key missing from the stored data makes GetValue throw
		/// SerializationException.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.masterBattleId = (int)info.GetValue ("masterBattleId", typeof(int));
			this.masterAdventureId = (int)info.GetValue ("masterAdventureId", typeof(int));
			this.masterCombinationAbilityId = (int)info.GetValue ("masterCombinationAbilityId", typeof(int));
			this.targetMasterCharacterIdList = (string)info.GetValue ("targetMasterCharacterIdList", typeof(string));
			this.masterScheduleId = (int)info.GetValue ("masterScheduleId", typeof(int));
		}

		public int masterBattleId {
			get;
			private set;
		}

		public int masterAdventureId {
			get;
			private set;
		}

		public int masterCombinationAbilityId {
			get;
			private set;
		}

		public string targetMasterCharacterIdList {
			get;
			private set;
		}

		public int masterScheduleId {
			get;
			private set;
		}

		/// <summary>
		/// Uses the same five keys as the constructor; renaming a key on one side only breaks
		/// reading.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("masterBattleId", this.masterBattleId);
			info.AddValue ("masterAdventureId", this.masterAdventureId);
			info.AddValue ("masterCombinationAbilityId", this.masterCombinationAbilityId);
			info.AddValue ("targetMasterCharacterIdList", this.targetMasterCharacterIdList);
			info.AddValue ("masterScheduleId", this.masterScheduleId);
		}
	}

	public MasterCombinationAbilityLearning() {
		this.param = new List<Param> ();
	}

	/// <summary>
	/// Rebuilds the list in stored order from the array under "param".
	/// </summary>
	public MasterCombinationAbilityLearning(SerializationInfo info, StreamingContext context) {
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
