/*
 * Holds combination ability rows and moves them to and from a SerializationInfo by key name. Each
 * Param holds an id, display texts, a trigger type, probability and count, and several id or
 * condition lists kept as raw strings. The inner and outer classes pair a reading constructor with
 * GetObjectData, and both must use identical keys. The outer class stores the whole list as a
 * Param array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterCombinationAbility {
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// Values are found by key, not by position, so the read order here need not match the
		/// write order. Keys such as "battleNotcie" and "dressSpellAssetID" must stay spelled
		/// exactly as they are in GetObjectData.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.masterCombinationAbilityId = (int)info.GetValue ("masterCombinationAbilityId", typeof(int));
			this.combinationAbilityName = (string)info.GetValue ("combinationAbilityName", typeof(string));
			this.description = (string)info.GetValue ("description", typeof(string));
			this.battleNotcie = (string)info.GetValue ("battleNotcie", typeof(string));
			// The id and condition lists stay as single strings here, and this class does no
			// parsing or splitting of them.
			this.targetMasterCharacterIdList = (string)info.GetValue ("targetMasterCharacterIdList", typeof(string));
			this.triggerType = (int)info.GetValue ("triggerType", typeof(int));
			this.targetConditionOrList = (string)info.GetValue ("targetConditionOrList", typeof(string));
			this.targetConditionAndList = (string)info.GetValue ("targetConditionAndList", typeof(string));
			this.triggerProbability = (int)info.GetValue ("triggerProbability", typeof(int));
			this.maxActivateCount = (int)info.GetValue ("maxActivateCount", typeof(int));
			this.dressSpellAssetID = (int)info.GetValue ("dressSpellAssetID", typeof(int));
			this.attackIdList = (string)info.GetValue ("attackIdList", typeof(string));
		}

		public int masterCombinationAbilityId {
			get;
			private set;
		}

		public string combinationAbilityName {
			get;
			private set;
		}

		public string description {
			get;
			private set;
		}

		public string battleNotcie {
			get;
			private set;
		}

		public string targetMasterCharacterIdList {
			get;
			private set;
		}

		public int triggerType {
			get;
			private set;
		}

		public string targetConditionOrList {
			get;
			private set;
		}

		public string targetConditionAndList {
			get;
			private set;
		}

		public int triggerProbability {
			get;
			private set;
		}

		public int maxActivateCount {
			get;
			private set;
		}

		public int dressSpellAssetID {
			get;
			private set;
		}

		public string attackIdList {
			get;
			private set;
		}

		/// <summary>
		/// Writes the twelve values under the keys the constructor reads. Any null string is stored
		/// as null and read back as null.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("masterCombinationAbilityId", this.masterCombinationAbilityId);
			info.AddValue ("combinationAbilityName", this.combinationAbilityName);
			info.AddValue ("description", this.description);
			info.AddValue ("battleNotcie", this.battleNotcie);
			info.AddValue ("targetMasterCharacterIdList", this.targetMasterCharacterIdList);
			info.AddValue ("triggerType", this.triggerType);
			info.AddValue ("targetConditionOrList", this.targetConditionOrList);
			info.AddValue ("targetConditionAndList", this.targetConditionAndList);
			info.AddValue ("triggerProbability", this.triggerProbability);
			info.AddValue ("maxActivateCount", this.maxActivateCount);
			info.AddValue ("dressSpellAssetID", this.dressSpellAssetID);
			info.AddValue ("attackIdList", this.attackIdList);
		}
	}

	public MasterCombinationAbility() {
		this.param = new List<Param> ();
	}

	/// <summary>
	/// Wraps the stored array in a new List; a missing key throws SerializationException.
	/// </summary>
	public MasterCombinationAbility(SerializationInfo info, StreamingContext context) {
		this.param = new List<Param> ((Param[])info.GetValue("param",typeof(Param[])));
	}

	public List<Param> param {
		get;
		private set;
	}

	/// <summary>
	/// Stores a copy of the list as an array, so later list edits do not change what was written.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue ("param", this.param.ToArray ());
	}
}
