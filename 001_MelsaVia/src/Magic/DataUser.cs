using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A player's public profile.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataUser : IStructure
    {
        public ulong userId;
        /// <summary>
        /// openUserId is the string DataFollowAddRequest uses to name a player to follow.
        /// </summary>
        public string openUserId;
        public string userName;
        public string userText;
    } //class DataUser
} //namespace Magic
