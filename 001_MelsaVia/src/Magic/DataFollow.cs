using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// userId follows followUserId.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataFollow : IStructure
    {
        public ulong userId;
        public ulong followUserId;
        /// <summary>
        /// status and isFriendHelperReward are plain ints; nothing here checks their values.
        /// </summary>
        public int status;
        public int isFriendHelperReward;
    } //class DataFollow
} //namespace Magic
