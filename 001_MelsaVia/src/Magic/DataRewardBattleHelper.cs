/*
 * Serializable record holding one reward id, masterRewardId, kept as a string.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRewardBattleHelper : IStructure
    {
        public string masterRewardId;
    } //class DataRewardBattleHelper
} //namespace Magic
