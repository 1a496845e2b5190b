/*
 * Defines the request and response shapes that the client exchanges with the server for quests,
 * raids, summons and user lookups. Each request class derives from ReqBase and also implements
 * PokkeReqBase. Each response class derives from MagicResBase. The types here therefore add only
 * their own public fields on top of those bases. Requests carry identifiers that the caller
 * supplies, and the paired response holds the arrays or single records that come back.
 */
using Aries.Http;
using Debug = UnityEngine.Debug;

namespace Magic
{
    #region Quest
    public class QuestPrepareShortRequest : ReqBase, PokkeReqBase
    {
        public int masterBattleId;
        /// <summary>
        /// Stores the battle id as given; nothing else is set, so the request carries only
        /// masterBattleId beyond whatever ReqBase holds.
        /// </summary>
        public QuestPrepareShortRequest(int masterBattleId)
        {
            this.masterBattleId = masterBattleId;
        }
    }

    public class QuestPrepareShortResponse : MagicResBase
    {
        public DataBattleMissionState[] dataBattleMissionStateList;
        public DataParty[] dataPartyList;
        public DataPartySub[] dataPartySubList;
        public DataCharacter[] dataCharacterList;
        public DataDress[] dataDressList;
        public DataDressNoteStep[] dataDressNoteStepList;
        public DataFollow[] dataFollowList;
        public DataFollower[] dataFollowerList;
        /// <summary>
        /// Helpers arrive in two separate arrays of the same DataQuestHelper type, one named for
        /// follow and one for recommend, so code gathering candidates has to read both.
        /// </summary>
        public DataQuestHelper[] dataQuestHelperListFollow;
        public DataQuestHelper[] dataQuestHelperListRecommend;
    }

    public class QuestHelperRequest : ReqBase, PokkeReqBase
    {
        public int masterBattleId;
        public ulong fid;
        public ulong did;
        /// <summary>
        /// Maps helperUserId into fid and helperDataDressId into did, so callers pass descriptive
        /// arguments while the request carries the short field names.
        /// </summary>
        public QuestHelperRequest(int masterBattleId, ulong helperUserId, ulong helperDataDressId)
        {
            this.masterBattleId = masterBattleId;
            this.fid = helperUserId;
            this.did = helperDataDressId;
        }
    }

    public class QuestHelperResponse : MagicResBase
    {
        public DataQuestHelper dataQuestHelper;
    }
    #endregion
    #region Raid

    /// <summary>
    /// Has no constructor, so masterWorldId stays 0 until the caller assigns it; the other raid
    /// requests that follow work the same way.
    /// </summary>
    public class DataRaidRequest : ReqBase, PokkeReqBase
    {
        public int masterWorldId;
    }

    public class DataRaidResponse : MagicResBase
    {
        public DataRaidBossEntryEncount[] entryEncountList;
        public DataRaidBossNoEntryEncount[] noEntryEncountList;
        public DataRaidBossEntryHelp[] entryHelpList;
        public DataRaidBossNoEntryHelp[] noEntryHelpList;
        public DataRaidBossEndEncount[] endEncountList;
        public DataRaidBossEndHelp[] endHelpList;
    }

    public class DataRaidPrepareRequest : ReqBase, PokkeReqBase
    {
        public int masterWorldId;
    }

    public class DataRaidPrepareResponse : MagicResBase
    {
        public DataUserGame dataUserGame;
        public DataUserEvent dataUserEvent;
        public DataEventRankingScore[] dataEventRankingScoreList;
        public DataItem[] dataItemList;
        public DataRaid dataRaid;
    }

    public class DataRaidRankingRewardRequest : ReqBase, PokkeReqBase
    {
        public int masterWorldId;
    }

    public class DataRaidRankingRewardResponse : MagicResBase
    {
        public DataUserEvent dataUserEvent;
        public DataEventRankingReward[] dataEventRankingRewardList;
        public DataEventRankingScore[] dataEventRankingScoreList;
        public DataRaidCount dataRaidCount;
    }

    /// <summary>
    /// Every field defaults to 0 when not assigned, including the int-typed isAroundMe and
    /// appendRank, so a caller must set each value it needs after construction.
    /// </summary>
    public class DataRaidRankingListRequest : ReqBase, PokkeReqBase
    {
        public int masterWorldId;
        public int rankingType;
        public int offset;
        public int limit;
        public int isAroundMe;
        public int appendRank;
    }

    public class DataRaidRankingListResponse : MagicResBase
    {
        public DataEventRankingScore dataEventRankingScore;
        public DataUser[] dataUserList;
        public DataUserGame[] dataUserGameList;
        public DataEventRankingParty[] dataEventRankingPartyList;
        public DataEventRankingScore[] dataEventRankingScoreList;
        public DataUserEvent[] dataUserEventList;
    }

    public class DataRaidHelpRequestRequest : ReqBase, PokkeReqBase
    {
        public ulong dataRaidBossStatusId;
        public int helpRequestType;
    }

    /// <summary>
    /// Declares no fields of its own, so this response carries only what MagicResBase defines.
    /// </summary>
    public class DataRaidHelpRequestResponse : MagicResBase
    {

    }
    #endregion

    #region Gacha
    public class SummonsResultRequest : ReqBase, PokkeReqBase
    {
        public int masterSummonsId;
        public int isMulti;
        public int selectMasterDressId;
        /// <summary>
        /// The masterDressId argument is stored under selectMasterDressId, and isMulti is kept as
        /// the int it was passed as.
        /// </summary>
        public SummonsResultRequest(int masterSummonsId, int isMulti, int masterDressId)
        {
            this.masterSummonsId = masterSummonsId;
            this.isMulti = isMulti;
            this.selectMasterDressId = masterDressId;
        }
    }
    #endregion

    #region User
    public class GetDataUserReq : ReqBase, PokkeReqBase
    {
        public int userId;

        /// <summary>
        /// Stores the given user id as an int, unlike the ulong ids taken by QuestHelperRequest.
        /// </summary>
        public GetDataUserReq(int userId)
        {
            this.userId = userId;
        }
    }
    #endregion

}
