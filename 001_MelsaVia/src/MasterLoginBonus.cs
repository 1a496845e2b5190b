/*
 * Lists login bonus rows, each with an id, a name, a schedule id and an int category.
 * MasterLoginBonus keeps the rows in param, and both levels persist through SerializationInfo.
 * GetObjectData writes keyed values, and the matching constructor reads them back under the same
 * names.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterLoginBonus
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Master login bonus identifier.
		/// </summary>
		public int masterLoginBonusId { get; private set; }

		/// <summary>
		/// Master login bonus name.
		/// </summary>
		public string masterLoginBonusName { get; private set; }

		/// <summary>
		/// Master schedule identifier.
		/// </summary>
		public int masterScheduleId { get; private set; }

		/// <summary>
		/// Category
		/// </summary>
		public int category { get; private set; }

		public Param() {
		}

		/// <summary>
		/// Rebuilding a row needs all four entries that GetObjectData below writes; if any is
		/// missing, a SerializationException follows.
		/// </summary>
		public Param(SerializationInfo info, StreamingContext context) {
			masterLoginBonusId = (int)info.GetValue("masterLoginBonusId", typeof(int));
			masterLoginBonusName = (string)info.GetValue("masterLoginBonusName", typeof(string));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			category = (int)info.GetValue("category", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("masterLoginBonusId", masterLoginBonusId);
			info.AddValue("masterLoginBonusName", masterLoginBonusName);
			info.AddValue("masterScheduleId", masterScheduleId);
			info.AddValue("category", category);
		}
	}

	public List<MasterLoginBonus.Param> param { get; private set; }

	public MasterLoginBonus() {
		param = new List<MasterLoginBonus.Param>();
	}

	/// <summary>
	/// Rows come back in the stored array order, so an order set before GetObjectData survives a
	/// round trip.
	/// </summary>
	public MasterLoginBonus(SerializationInfo info, StreamingContext context) {
		param = new List<MasterLoginBonus.Param>((MasterLoginBonus.Param[])info.GetValue("param", typeof(MasterLoginBonus.Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
