/*
 * Serializable record carrying a single boolean, isDataUpdate, shaped like DataFriendUserUpdate.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataQuestHelperUpdate : IStructure
    {
        public bool isDataUpdate;
    } //class DataQuestHelperUpdate
} //namespace Magic
