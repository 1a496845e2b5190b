/*
 * Serializable profile record for another user, holding ids, name, rank, text, last login time,
 * and dress and character fields.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataFriendUser : IStructure
    {
        /// <summary>
        /// userId is a numeric ulong, while openUserId is a separate id kept as a string.
        /// </summary>
        public ulong userId;
        public string openUserId;
        public string userName;
        public int tunerRank;
        public string userText;
        public DateTime lastLoginTime;
        public int masterDressId;
        /// <summary>
        /// arousalFlag is an int, not a bool, and the code puts no limit on its values.
        /// </summary>
        public int arousalFlag;
        public int dressLevel;
        public int followStatus;
        public int masterCharacterId;
        public int relianceLevel;
        public int masterRaraRankId;
    } //class DataFriendUser
} //namespace Magic
