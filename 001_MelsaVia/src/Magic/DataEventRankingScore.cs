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
    } //class DataEventRankingScore
} //namespace Magic
