/*
 * Serializable record describing a quest helper user; its first six fields match those of
 * DataFriendUser, followed by dress, character and reward fields.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataQuestHelper : IStructure
    {
        public ulong userId;
        public string openUserId;
        public string userName;
        public int tunerRank;
        public string userText;
        public DateTime lastLoginTime;
        public ulong dataDressId;
        public int masterDressId;
        public int arousalFlag;
        public int dressLevel;
        public ulong dataCharacterId;
        public int countDressRetype;
        /// <summary>
        /// This is a single string field, not a collection type, despite the plural name.
        /// </summary>
        public string masterDressNoteStepIds;
        /// <summary>
        /// This is an int, not a bool, though the name reads as a yes/no flag.
        /// </summary>
        public int isFriendHelperReward;
    } //class DataQuestHelper
} //namespace Magic
