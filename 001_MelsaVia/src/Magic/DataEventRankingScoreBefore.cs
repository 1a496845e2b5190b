using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// The player's ranking score before the battle, as the raid result reads it.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataEventRankingScoreBefore : DataEventRankingScore
    {
    } //class DataEventRankingScoreBefore
} //namespace Magic
