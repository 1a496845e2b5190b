using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// How often a summons was drawn, single or multi.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataSummonsCount : IStructure
    {
        public int masterSummonsId;
        public bool isMulti;
        public int count;
    } //class DataSummonsCount
} //namespace Magic
