using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// The party shown beside a ranking score.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataEventRankingParty : IStructure
    {
    } //class DataEventRankingParty
} //namespace Magic
