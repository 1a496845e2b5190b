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
    } //class DataEventRankingReward
} //namespace Magic
