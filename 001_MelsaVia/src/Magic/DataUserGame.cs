using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A player's game progress; riff is the in-game currency.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataUserGame : IStructure
    {
        public ulong userId;
        public int tunerRank;
        public DateTime lastLoginTime;
        public int favoriteMasterCharacterId;
        public int riff;
        public int eventLife;
        /// <summary>
        /// When the next event life point comes back.
        /// </summary>
        public DateTime eventLifeRecoverTime;
    } //class DataUserGame
} //namespace Magic
