/*
 * Holds live2d master rows as a list of Param records, each pairing an id with a character id, a
 * type, a dress id, label, asset and detail strings, and a schedule id. Both the list holder and
 * each Param have a SerializationInfo constructor and a GetObjectData method. Each method pair
 * reads and writes the same named entries, so a record written by GetObjectData can be rebuilt by
 * the matching constructor as long as the key strings match on both sides.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterLive2d
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Master live2d identifier.
		/// </summary>
		public int masterLive2dId { get; private set; }

		/// <summary>
		/// Master character identifier.
		/// </summary>
		public int masterCharacterId { get; private set; }

		/// <summary>
		/// Live2d type.
		/// </summary>
		public int live2dType { get; private set; }

		/// <summary>
		/// Dress identifier.
		/// </summary>
		public int dressId { get; private set; }

		/// <summary>
		/// Label.
		/// </summary>
		public string label { get; private set; }

		/// <summary>
		/// Asset.
		/// </summary>
		public string asset { get; private set; }

		/// <summary>
		/// Detail.
		/// </summary>
		public string detail { get; private set; }

		/// <summary>
		/// Master schedule identifier.
		/// </summary>
		public int masterScheduleId { get; private set; }

		/// <summary>
		/// Leaves every property at its default, 0 for ints and null for strings. Because the
		/// setters are private, only code inside Param can fill the values in later.
		/// </summary>
		public Param() {
		}

		/// <summary>
		/// Reads each value by the key that GetObjectData writes. GetValue throws a
		/// SerializationException when a key is absent, so renaming a property means changing both
		/// strings together.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			masterLive2dId = (int)info.GetValue("masterLive2dId", typeof(int));
			masterCharacterId = (int)info.GetValue("masterCharacterId", typeof(int));
			live2dType = (int)info.GetValue("live2dType", typeof(int));
			dressId = (int)info.GetValue("dressId", typeof(int));
			label = (string)info.GetValue("label", typeof(string));
			asset = (string)info.GetValue("asset", typeof(string));
			detail = (string)info.GetValue("detail", typeof(string));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("masterLive2dId", masterLive2dId);
			info.AddValue("masterCharacterId", masterCharacterId);
			info.AddValue("live2dType", live2dType);
			info.AddValue("dressId", dressId);
			info.AddValue("label", label);
			info.AddValue("asset", asset);
			info.AddValue("detail", detail);
			info.AddValue("masterScheduleId", masterScheduleId);
		}
	}

	public List<MasterLive2d.Param> param { get; private set; }

	public MasterLive2d() {
		param = new List<MasterLive2d.Param>();
	}

	/// <summary>
	/// Copies the stored Param array into a new list. An empty array gives an empty list, and rows
	/// keep the order they had in the array.
	/// </summary>
	public MasterLive2d(SerializationInfo info, StreamingContext context) {
		param = new List<MasterLive2d.Param>((MasterLive2d.Param[])info.GetValue("param", typeof(MasterLive2d.Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
