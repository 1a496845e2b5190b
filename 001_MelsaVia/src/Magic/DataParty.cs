using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A party of a player; partyNo and partyColumn place it.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataParty : IStructure
    {
        public ulong userId;
        public int partyNo;
        public int partyColumn;
        public ulong dataCharacterId;
    } //class DataParty
} //namespace Magic
