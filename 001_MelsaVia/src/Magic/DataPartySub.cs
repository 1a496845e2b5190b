using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A slot of a party: subNo 0 is the leader, dressType 1 the player's own dress.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataPartySub : IStructure
    {
        public ulong userId;
        public int partyNo;
        public int subNo;
        public int dressType;
        public ulong dataDressId;
        public ulong dataCharacterId;
    } //class DataPartySub
} //namespace Magic
