/*
 * Describes loading tips as a list of Param rows, each with a tip type, image ids, title and text
 * strings, an isCommon value held as an int, a nothungPosition and a schedule id. MasterLoading
 * owns the list. Its SerializationInfo constructor rebuilds the list from a stored Param array,
 * and GetObjectData writes the list back as an array under the key "param". Each Param does the
 * same for its own nine keyed entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterLoading
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Master loading identifier.
		/// </summary>
		public int masterLoadingId { get; private set; }

		/// <summary>
		/// Loading tip type.
		/// </summary>
		public int loadingTipType { get; private set; }

		/// <summary>
		/// Loading image identifier.
		/// </summary>
		public int loadingImageId { get; private set; }

		/// <summary>
		/// Loading tip title.
		/// </summary>
		public string loadingTipTitle { get; private set; }

		/// <summary>
		/// Loading tip text.
		/// </summary>
		public string loadingTipText { get; private set; }

		/// <summary>
		/// Icon image identifier.
		/// </summary>
		public int iconImageId { get; private set; }

		/// <summary>
		/// Is a common.
		/// </summary>
		public int isCommon { get; private set; }

		/// <summary>
		/// Nothung position.
		/// </summary>
		public int nothungPosition { get; private set; }

		/// <summary>
		/// Master schedule identifier.
		/// </summary>
		public int masterScheduleId { get; private set; }

		public Param() {
		}

		public Param(SerializationInfo info, StreamingContext context) {
			masterLoadingId = (int)info.GetValue("masterLoadingId", typeof(int));
			loadingTipType = (int)info.GetValue("loadingTipType", typeof(int));
			loadingImageId = (int)info.GetValue("loadingImageId", typeof(int));
			loadingTipTitle = (string)info.GetValue("loadingTipTitle", typeof(string));
			loadingTipText = (string)info.GetValue("loadingTipText", typeof(string));
			iconImageId = (int)info.GetValue("iconImageId", typeof(int));
			// isCommon is read and written as an int rather than a bool, so any integer held in
			// the stored data passes through unchanged.
			isCommon = (int)info.GetValue("isCommon", typeof(int));
			nothungPosition = (int)info.GetValue("nothungPosition", typeof(int));
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
		}

		/// <summary>
		/// The order of these AddValue calls does not matter to the reader, since the constructor
		/// fetches each value by name; only the key strings have to match.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("masterLoadingId", masterLoadingId);
			info.AddValue("loadingTipType", loadingTipType);
			info.AddValue("loadingImageId", loadingImageId);
			info.AddValue("loadingTipTitle", loadingTipTitle);
			info.AddValue("loadingTipText", loadingTipText);
			info.AddValue("iconImageId", iconImageId);
			info.AddValue("isCommon", isCommon);
			info.AddValue("nothungPosition", nothungPosition);
			info.AddValue("masterScheduleId", masterScheduleId);
		}
	}

	public List<MasterLoading.Param> param { get; private set; }

	public MasterLoading() {
		param = new List<MasterLoading.Param>();
	}

	public MasterLoading(SerializationInfo info, StreamingContext context) {
		param = new List<MasterLoading.Param>((MasterLoading.Param[])info.GetValue("param", typeof(MasterLoading.Param[])));
	}

	/// <summary>
	/// ToArray copies the list into a new array, so changes to param after this call do not alter
	/// what was added here.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
