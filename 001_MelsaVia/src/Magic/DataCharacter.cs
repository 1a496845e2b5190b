using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A character a player has.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataCharacter : IStructure
    {
        public ulong userId;
        public int masterCharacterId;
        /// <summary>
        /// masterCharacterId is the key of MasterLoader.masterCharacter.
        /// </summary>
        public int relianceLevel;
        public int masterRaraRankId;
    } //class DataCharacter
} //namespace Magic
