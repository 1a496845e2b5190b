/*
 * Serializable record carrying a single boolean, isDataUpdate, and nothing else.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataFriendUserUpdate : IStructure
    {
        public bool isDataUpdate;
    } //class DataFriendUserUpdate
} //namespace Magic
