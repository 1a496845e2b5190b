/*
 * Holds rows that each pair a before dress id and an after dress id with an evolve type, and moves
 * them to and from a SerializationInfo by key name. The outer class stores the rows as an array
 * under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDressEvolve {
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// Reads the four int values by name, and the keys must match GetObjectData. A Param made
		/// with the parameterless constructor has all four at 0.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.masterDressEvolveId = (int)info.GetValue ("masterDressEvolveId", typeof(int));
			this.beforeMasterDressId = (int)info.GetValue ("beforeMasterDressId", typeof(int));
			this.afterMasterDressId = (int)info.GetValue ("afterMasterDressId", typeof(int));
			this.evolveType = (int)info.GetValue ("evolveType", typeof(int));
		}

		public int masterDressEvolveId {
			get;
			private set;
		}

		public int beforeMasterDressId {
			get;
			private set;
		}

		public int afterMasterDressId {
			get;
			private set;
		}

		public int evolveType {
			get;
			private set;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("masterDressEvolveId", this.masterDressEvolveId);
			info.AddValue ("beforeMasterDressId", this.beforeMasterDressId);
			info.AddValue ("afterMasterDressId", this.afterMasterDressId);
			info.AddValue ("evolveType", this.evolveType);
		}
	}

	public MasterDressEvolve() {
		this.param = new List<Param> ();
	}

	/// <summary>
	/// Copies the stored array, so the new list does not share its backing array with the stored
	/// data.
	/// </summary>
	public MasterDressEvolve(SerializationInfo info, StreamingContext context) {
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
