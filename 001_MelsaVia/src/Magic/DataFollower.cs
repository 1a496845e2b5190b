using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// followerUserId follows userId.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataFollower : IStructure
    {
        public ulong userId;
        public ulong followerUserId;
        /// <summary>
        /// status is a plain int; nothing here checks its values.
        /// </summary>
        public int status;
    } //class DataFollower
} //namespace Magic
