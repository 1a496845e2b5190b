/*
 * Serializable record holding one integer follow indicator, isFollow, stored as int rather than
 * bool.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataFollowRequestInfo : IStructure
    {
        public int isFollow;
    } //class DataFollowRequestInfo
} //namespace Magic
