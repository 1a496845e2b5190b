/*
 * Request to start a battle, bundling the battle id, party number and helper details; the later
 * parameters are optional and default to 0 or null, so callers can leave out the event, raid and
 * boost values.
 */
using Aries.Http;


namespace Magic
{
	public class StartBattleRequest : ReqBase, TelvonexReqBase
	{
		public int masterBattleId;
		public int partyNo;
		public ulong helperUserId;
		public int helperMasterDressId;
		public int helperDressLevel;
		public int eventLifeCount;
		// レイドボスバトル用パラメータ
		public ulong dataRaidBossStatusId;
		public ulong helperDataDressId;
		public DataBattleBoostItem[] boostItem;

		/// <summary>
		/// Parameters are copied into fields without checks; for example new StartBattleRequest(5,
		/// 1, 0, 0, 0) leaves eventLifeCount, dataRaidBossStatusId and helperDataDressId at 0 and
		/// boostItem null.
		/// </summary>
		public StartBattleRequest(int masterBattleId, int partyNo, ulong helperUserId, int helperMasterDressId, int helperDressLevel, int eventLifeCount = 0, ulong dataRaidBossStatusId = 0, ulong helperDataDressId = 0, DataBattleBoostItem[] boostItem = null)
		{
			this.masterBattleId = masterBattleId;
			this.partyNo = partyNo;
			this.helperUserId = helperUserId;
			this.helperMasterDressId = helperMasterDressId;
			this.helperDressLevel = helperDressLevel;
			this.eventLifeCount = eventLifeCount;
			this.dataRaidBossStatusId = dataRaidBossStatusId;
			this.helperDataDressId = helperDataDressId; 
			this.boostItem = boostItem;
		}
	}
}
