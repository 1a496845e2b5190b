/*
 * Describes login bonus item rows. Each row carries a masterLoginBonusId, a getNo number, a dress
 * id, an item id with a count, and three text strings. The rows live in the param list of
 * MasterLoginBonusItem. Each row and the holder write their values as named SerializationInfo
 * entries and read them back through a constructor that uses the same key strings, so row contents
 * and list order survive a round trip.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterLoginBonusItem
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Master login bonus item identifier.
		/// </summary>
		public int masterLoginBonusItemId { get; private set; }

		/// <summary>
		/// Master login bonus identifier.
		/// </summary>
		public int masterLoginBonusId { get; private set; }

		/// <summary>
		/// Get no.
		/// </summary>
		public int getNo { get; private set; }

		/// <summary>
		/// Master dress identifier.
		/// </summary>
		public int masterDressId { get; private set; }

		/// <summary>
		/// Master item identifier.
		/// </summary>
		public int masterItemId { get; private set; }

		/// <summary>
		/// Item number.
		/// </summary>
		public int itemNum { get; private set; }

		/// <summary>
		/// Text today.
		/// </summary>
		public string textToday { get; private set; }

		/// <summary>
		/// Text tomorrow.
		/// </summary>
		public string textTomorrow { get; private set; }

		/// <summary>
		/// Text last.
		/// </summary>
		public string textLast { get; private set; }

		public Param() {
		}

		public Param(SerializationInfo info, StreamingContext context) {
			masterLoginBonusItemId = (int)info.GetValue("masterLoginBonusItemId", typeof(int));
			// Nothing here checks this id against any MasterLoginBonus row; the value is stored
			// and read as a plain int.
			masterLoginBonusId = (int)info.GetValue("masterLoginBonusId", typeof(int));
			// getNo is a plain int, and no range or uniqueness among rows is enforced here.
			getNo = (int)info.GetValue("getNo", typeof(int));
			masterDressId = (int)info.GetValue("masterDressId", typeof(int));
			masterItemId = (int)info.GetValue("masterItemId", typeof(int));
			itemNum = (int)info.GetValue("itemNum", typeof(int));
			// The three texts are separate entries, and any of them comes back null if null was
			// written.
			textToday = (string)info.GetValue("textToday", typeof(string));
			textTomorrow = (string)info.GetValue("textTomorrow", typeof(string));
			textLast = (string)info.GetValue("textLast", typeof(string));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("masterLoginBonusItemId", masterLoginBonusItemId);
			info.AddValue("masterLoginBonusId", masterLoginBonusId);
			info.AddValue("getNo", getNo);
			info.AddValue("masterDressId", masterDressId);
			info.AddValue("masterItemId", masterItemId);
			info.AddValue("itemNum", itemNum);
			info.AddValue("textToday", textToday);
			info.AddValue("textTomorrow", textTomorrow);
			info.AddValue("textLast", textLast);
		}
	}

	public List<MasterLoginBonusItem.Param> param { get; private set; }
	/// <summary>
	/// param starts as an empty list rather than null, so rows can be added straight away.
	/// </summary>
	public MasterLoginBonusItem() {
		param = new List<MasterLoginBonusItem.Param>();
	}

	public MasterLoginBonusItem(SerializationInfo info, StreamingContext context) {
		param = new List<MasterLoginBonusItem.Param>((MasterLoginBonusItem.Param[])info.GetValue("param", typeof(MasterLoginBonusItem.Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
