/*
 * Holds price rows, each pairing a string consumptionKey with an int price, and moves them to and
 * from a SerializationInfo by key name. The outer class stores the list as a Param array under
 * "param".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterConsumptionPrice {
	[Serializable]
	public class Param {
		public Param() {}

		/// <summary>
		/// This row has no numeric id, so consumptionKey is the only string that tells rows apart,
		/// and nothing here stops two rows from sharing it.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			this.consumptionKey = (string)info.GetValue ("consumptionKey", typeof(string));
			this.price = (int)info.GetValue ("price", typeof(int));
		}

		public string consumptionKey {
			get;
			private set;
		}

		public int price {
			get;
			private set;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue ("consumptionKey", this.consumptionKey);
			info.AddValue ("price", this.price);
		}
	}

	public MasterConsumptionPrice() {
		this.param = new List<Param> ();
	}

	public MasterConsumptionPrice(SerializationInfo info, StreamingContext context) {
		this.param = new List<Param> ((Param[])info.GetValue("param",typeof(Param[])));
	}

	public List<Param> param {
		get;
		private set;
	}

	/// <summary>
	/// ToArray writes a snapshot of the list as it is at this call.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue ("param", this.param.ToArray ());
	}
}
