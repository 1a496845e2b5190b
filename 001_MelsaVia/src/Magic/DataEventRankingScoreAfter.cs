using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// The player's ranking score after the battle, as the raid result reads it.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataEventRankingScoreAfter : DataEventRankingScore
    {
    } //class DataEventRankingScoreAfter
} //namespace Magic
