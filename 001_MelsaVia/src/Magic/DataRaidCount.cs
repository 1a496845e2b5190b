/*
 * Serializable tally of normal, strong and rare subdue counts, each a plain int.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidCount : IStructure
    {
        public int normalSubdueCount;
        public int strongSubdueCount;
        public int rareSubdueCount;
    } //class DataRaidCount
} //namespace Magic
