/*
 * Serializable record pairing a reward id, kept as a string, with an integer amount.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataFriendHelperReward : IStructure
    {
        public string masterRewardId;
        public int amount;
    } //class DataFriendHelperReward
} //namespace Magic
