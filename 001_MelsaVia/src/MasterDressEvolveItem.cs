/*
 * Holds rows that give, for an evolve type, an item id and an item count, and moves them to and
 * from a SerializationInfo by key name. The outer class stores the rows as an array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDressEvolveItem {
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// Reads the four ints by name. A row with itemNum 2 stores 2 under "itemNum" and reads 2
		/// back, because the key matches on both sides.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.masterDressEvolveItemId = (int)info.GetValue ("masterDressEvolveItemId", typeof(int));
			this.evolveType = (int)info.GetValue ("evolveType", typeof(int));
			this.masterItemId = (int)info.GetValue ("masterItemId", typeof(int));
			this.itemNum = (int)info.GetValue ("itemNum", typeof(int));
		}

		public int masterDressEvolveItemId {
			get;
			private set;
		}

		public int evolveType {
			get;
			private set;
		}

		public int masterItemId {
			get;
			private set;
		}

		public int itemNum {
			get;
			private set;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("masterDressEvolveItemId", this.masterDressEvolveItemId);
			info.AddValue ("evolveType", this.evolveType);
			info.AddValue ("masterItemId", this.masterItemId);
			info.AddValue ("itemNum", this.itemNum);
		}
	}

	public MasterDressEvolveItem() {
		this.param = new List<Param> ();
	}

	/// <summary>
	/// Rebuilds the list from the stored array, keeping the row order.
	/// </summary>
	public MasterDressEvolveItem(SerializationInfo info, StreamingContext context) {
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
