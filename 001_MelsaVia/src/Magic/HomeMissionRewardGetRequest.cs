/*
 * Request to collect a home mission reward, identified by category, mission id and schedule id,
 * which the constructor copies unchanged into public fields.
 */
using Aries.Http;


namespace Magic
{
	public class HomeMissionRewardGetRequest : ReqBase, TelvonexReqBase
	{
		public int category;
		public int masterHomeMissionId;
		public int masterScheduleId;

		public HomeMissionRewardGetRequest(int category, int masterHomeMissionId, int masterScheduleId)
		{
			this.category = category;
			this.masterHomeMissionId = masterHomeMissionId;
			this.masterScheduleId = masterScheduleId;
		}
	}
}
