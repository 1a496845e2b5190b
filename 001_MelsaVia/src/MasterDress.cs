/*
 * Holds dress rows, each with a name, a rarity, a character id, asset and effect ids, skill ids,
 * base stats and flavor text, and moves them to and from a SerializationInfo by key name. Param
 * values are set only by the reading constructor, which matches GetObjectData key for key. The
 * outer class keeps the rows in a List and stores them as one Param array under "param", so row
 * order survives a round trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDress {
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// Reads all twenty-three values by name. A missing key throws SerializationException, and
		/// a stored value that cannot be converted to the requested type fails the cast.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.masterDressId = (int)info.GetValue ("masterDressId", typeof(int));
			this.dressName = (string)info.GetValue ("dressName", typeof(string));
			this.rarity = (int)info.GetValue ("rarity", typeof(int));
			this.masterCharacterId = (int)info.GetValue ("masterCharacterId", typeof(int));
			this.masterPlayerAttackMotionId = (int)info.GetValue ("masterPlayerAttackMotionId", typeof(int));
			this.dressAssetId = (int)info.GetValue ("dressAssetId", typeof(int));
			this.battleCharacterAssetId = (int)info.GetValue ("battleCharacterAssetId", typeof(int));
			this.dressLevelType = (int)info.GetValue ("dressLevelType", typeof(int));
			this.dressCategory = (int)info.GetValue ("dressCategory", typeof(int));
			this.masterDressNoteId = (int)info.GetValue ("masterDressNoteId", typeof(int));
			this.dressSpellId = (int)info.GetValue ("dressSpellId", typeof(int));
			this.masterDressLeaderSkillId = (int)info.GetValue ("masterDressLeaderSkillId", typeof(int));
			// The two skill ids are separate properties with separate keys, so adding a third slot
			// needs a new property, a new read here and a new write in GetObjectData.
			this.masterDressSkillId1 = (int)info.GetValue ("masterDressSkillId1", typeof(int));
			this.masterDressSkillId2 = (int)info.GetValue ("masterDressSkillId2", typeof(int));
			// hp, mp, baseAttack and baseDefense are read as plain ints with no range check.
			this.battleAttribute = (int)info.GetValue ("battleAttribute", typeof(int));
			this.hp = (int)info.GetValue ("hp", typeof(int));
			this.mp = (int)info.GetValue ("mp", typeof(int));
			this.baseAttack = (int)info.GetValue ("baseAttack", typeof(int));
			this.baseDefense = (int)info.GetValue ("baseDefense", typeof(int));
			// dressName and textFlavor can come back as null if null was stored.
			this.textFlavor = (string)info.GetValue ("textFlavor", typeof(string));
			this.hitEffectId = (int)info.GetValue ("hitEffectId", typeof(int));
			this.hitEffectIndex = (int)info.GetValue ("hitEffectIndex", typeof(int));
			this.masterScheduleId = (int)info.GetValue ("masterScheduleId", typeof(int));
		}

		public int masterDressId {
			get;
			private set;
		}

		public string dressName {
			get;
			private set;
		}

		public int rarity {
			get;
			private set;
		}

		public int masterCharacterId {
			get;
			private set;
		}

		public int masterPlayerAttackMotionId {
			get;
			private set;
		}

		public int dressAssetId {
			get;
			private set;
		}

		public int battleCharacterAssetId {
			get;
			private set;
		}

		public int dressLevelType {
			get;
			private set;
		}

		public int dressCategory {
			get;
			private set;
		}

		public int masterDressNoteId {
			get;
			private set;
		}

		public int dressSpellId {
			get;
			private set;
		}

		public int masterDressLeaderSkillId {
			get;
			private set;
		}

		public int masterDressSkillId1 {
			get;
			private set;
		}

		public int masterDressSkillId2 {
			get;
			private set;
		}

		public int battleAttribute {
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

		public int baseAttack {
			get;
			private set;
		}

		public int baseDefense {
			get;
			private set;
		}

		public string textFlavor {
			get;
			private set;
		}

		public int hitEffectId {
			get;
			private set;
		}

		public int hitEffectIndex {
			get;
			private set;
		}

		public int masterScheduleId {
			get;
			private set;
		}

		/// <summary>
		/// Every key must match the constructor's key exactly, including the trailing digits on the
		/// two skill ids.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("masterDressId", this.masterDressId);
			info.AddValue ("dressName", this.dressName);
			info.AddValue ("rarity", this.rarity);
			info.AddValue ("masterCharacterId", this.masterCharacterId);
			info.AddValue ("masterPlayerAttackMotionId", this.masterPlayerAttackMotionId);
			info.AddValue ("dressAssetId", this.dressAssetId);
			info.AddValue ("battleCharacterAssetId", this.battleCharacterAssetId);
			info.AddValue ("dressLevelType", this.dressLevelType);
			info.AddValue ("dressCategory", this.dressCategory);
			info.AddValue ("masterDressNoteId", this.masterDressNoteId);
			info.AddValue ("dressSpellId", this.dressSpellId);
			info.AddValue ("masterDressLeaderSkillId", this.masterDressLeaderSkillId);
			info.AddValue ("masterDressSkillId1", this.masterDressSkillId1);
			info.AddValue ("masterDressSkillId2", this.masterDressSkillId2);
			info.AddValue ("battleAttribute", this.battleAttribute);
			info.AddValue ("hp", this.hp);
			info.AddValue ("mp", this.mp);
			info.AddValue ("baseAttack", this.baseAttack);
			info.AddValue ("baseDefense", this.baseDefense);
			info.AddValue ("textFlavor", this.textFlavor);
			info.AddValue ("hitEffectId", this.hitEffectId);
			info.AddValue ("hitEffectIndex", this.hitEffectIndex);
			info.AddValue ("masterScheduleId", this.masterScheduleId);
		}
	}

	public MasterDress() {
		this.param = new List<Param> ();
	}

	/// <summary>
	/// A null "param" value would make the List constructor throw ArgumentNullException.
	/// </summary>
	public MasterDress(SerializationInfo info, StreamingContext context) {
		this.param = new List<Param> ((Param[])info.GetValue("param",typeof(Param[])));
	}

	/// <summary>
	/// The getter returns the live List, so callers can add or remove rows even though the setter
	/// is private.
	/// </summary>
	public List<Param> param {
		get;
		private set;
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue ("param", this.param.ToArray ());
	}
}
