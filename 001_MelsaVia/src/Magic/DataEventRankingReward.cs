using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A ranking reward the player receives.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataEventRankingReward : IStructure
    {
        public int masterEventRankingRewardId;
    } //class DataEventRankingReward
} //namespace Magic
