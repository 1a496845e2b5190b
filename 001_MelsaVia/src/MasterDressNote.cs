/*
 * Holds dress note rows, each pairing an int id with a name string, and moves them to and from a
 * SerializationInfo by key name. The outer class stores the list as an array under "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDressNote {
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// Reads both values by the keys GetObjectData writes, and a null name comes back as null.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.masterDressNoteId = (int)info.GetValue ("masterDressNoteId", typeof(int));
			this.masterDressNoteName = (string)info.GetValue ("masterDressNoteName", typeof(string));
		}

		public int masterDressNoteId {
			get;
			private set;
		}

		public string masterDressNoteName {
			get;
			private set;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("masterDressNoteId", this.masterDressNoteId);
			info.AddValue ("masterDressNoteName", this.masterDressNoteName);
		}
	}

	public MasterDressNote() {
		this.param = new List<Param> ();
	}

	public MasterDressNote(SerializationInfo info, StreamingContext context) {
		this.param = new List<Param> ((Param[])info.GetValue("param",typeof(Param[])));
	}

	public List<Param> param {
		get;
		private set;
	}

	/// <summary>
	/// ToArray stores a snapshot of the current rows under "param".
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue ("param", this.param.ToArray ());
	}
}
