/*
 * Describes payment pack campaign rows. Each row links a schedule id to a productIds string, a
 * gift message, and a gift item id with a gift count. The param list in MasterPaymentPackCampaign
 * holds the rows. They are stored as a Param array under "param" and restored into a new list by
 * the matching SerializationInfo constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LitJson;

[System.Serializable]
public class MasterPaymentPackCampaign
{
	[System.Serializable]
	public class Param
	{
		/// <summary>
		/// Master schedule identifier.
		/// </summary>
		public int masterScheduleId { get; private set; }

		/// <summary>
		/// Product identifiers.
		/// </summary>
		public string productIds { get; private set; }

		/// <summary>
		/// Gift message.
		/// </summary>
		public string giftMessage { get; private set; }

		/// <summary>
		/// Gift master item identifier.
		/// </summary>
		public int giftMasterItemId { get; private set; }

		/// <summary>
		/// Gift count.
		/// </summary>
		public int giftCount { get; private set; }

		public Param() {
		}

		public Param(SerializationInfo info, StreamingContext context) {
			// No separate campaign id exists in the row, and two rows with the same
			// masterScheduleId are not rejected.
			masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
			// productIds stays one string, and this class does not split it into separate product
			// ids.
			productIds = (string)info.GetValue("productIds", typeof(string));
			giftMessage = (string)info.GetValue("giftMessage", typeof(string));
			giftMasterItemId = (int)info.GetValue("giftMasterItemId", typeof(int));
			// giftCount is a plain int with no range check, so zero or negative values pass
			// through unchanged.
			giftCount = (int)info.GetValue("giftCount", typeof(int));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("masterScheduleId", masterScheduleId);
			info.AddValue("productIds", productIds);
			info.AddValue("giftMessage", giftMessage);
			info.AddValue("giftMasterItemId", giftMasterItemId);
			info.AddValue("giftCount", giftCount);
		}
	}

	public List<MasterPaymentPackCampaign.Param> param { get; private set; }

	public MasterPaymentPackCampaign() {
		param = new List<MasterPaymentPackCampaign.Param>();
	}

	public MasterPaymentPackCampaign(SerializationInfo info, StreamingContext context) {
		param = new List<MasterPaymentPackCampaign.Param>((MasterPaymentPackCampaign.Param[])info.GetValue("param", typeof(MasterPaymentPackCampaign.Param[])));
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("param", param.ToArray());
	}
}
