/*
 * Carries loading-screen setting rows. Each row links an id to a masterLoadingIdList string, a
 * nothungPosition, a background asset id and two bool switches. The outer class keeps the rows in
 * a list, and it and each Param convert their contents to keyed SerializationInfo entries and back
 * through a matching constructor and GetObjectData pair.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterLoadingInfo
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Master loading info identifier.
		/// </summary>
		public int masterLoadingInfoId { get; private set; }

		/// <summary>
		/// Master loading identifier list.
		/// </summary>
		public string masterLoadingIdList { get; private set; }

		/// <summary>
		/// Nothung position.
		/// </summary>
		public int nothungPosition { get; private set; }

		/// <summary>
		/// Background asset identifier.
		/// </summary>
		public int backgroundAssetId { get; private set; }

		/// <summary>
		/// Is Tap to start.
		/// </summary>
		public bool isTapToStart { get; private set; }

		/// <summary>
		/// Is Show status.
		/// </summary>
		public bool isShowStatus { get; private set; }

		public Param() {
		}

		public Param(SerializationInfo info, StreamingContext context) {
			masterLoadingInfoId = (int)info.GetValue("masterLoadingInfoId", typeof(int));
			// The id list is kept as one string, and nothing in this class splits it into separate
			// ids.
			masterLoadingIdList = (string)info.GetValue("masterLoadingIdList", typeof(string));
			nothungPosition = (int)info.GetValue("nothungPosition", typeof(int));
			backgroundAssetId = (int)info.GetValue("backgroundAssetId", typeof(int));
			// These two flags are true bools, unlike isCommon in MasterLoading, so GetValue must
			// be able to convert each stored entry to bool or it throws.
			isTapToStart = (bool)info.GetValue("isTapToStart", typeof(bool));
			isShowStatus = (bool)info.GetValue("isShowStatus", typeof(bool));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("masterLoadingInfoId", masterLoadingInfoId);
			info.AddValue("masterLoadingIdList", masterLoadingIdList);
			info.AddValue("nothungPosition", nothungPosition);
			info.AddValue("backgroundAssetId", backgroundAssetId);
			info.AddValue("isTapToStart", isTapToStart);
			info.AddValue("isShowStatus", isShowStatus);
		}
	}

	public List<MasterLoadingInfo.Param> param { get; private set; }

	public MasterLoadingInfo() {
		param = new List<MasterLoadingInfo.Param>();
	}

	/// <summary>
	/// A missing "param" entry makes GetValue throw, and a null array makes the List constructor
	/// throw ArgumentNullException. Stored data therefore needs a non-null array here, though the
	/// array may be empty.
	/// </summary>
	public MasterLoadingInfo(SerializationInfo info, StreamingContext context) {
		param = new List<MasterLoadingInfo.Param>((MasterLoadingInfo.Param[])info.GetValue("param", typeof(MasterLoadingInfo.Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
