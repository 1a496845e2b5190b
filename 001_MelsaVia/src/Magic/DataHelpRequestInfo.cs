/*
 * Serializable record holding one integer indicator, isMutualFollower, stored as int rather than
 * bool.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataHelpRequestInfo : IStructure
    {
        public int isMutualFollower;
    } //class DataHelpRequestInfo
} //namespace Magic
