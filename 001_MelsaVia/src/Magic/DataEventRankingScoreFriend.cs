/*
 * Serializable subclass of DataEventRankingScore, adding no fields or behaviour of its own.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataEventRankingScoreFriend : DataEventRankingScore
    {
    } //class DataEventRankingScoreFriend
} //namespace Magic
