using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A score in an event ranking.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataEventRankingScore : IStructure
    {
        public int rankingType;
        public int rank;
    } //class DataEventRankingScore
} //namespace Magic
