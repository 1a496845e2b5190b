using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A dress a player owns.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataDress : IStructure
    {
        public ulong userId;
        public ulong dataDressId;
        /// <summary>
        /// masterDressId is the key of MasterLoader.masterDress; dataDressId is its own ulong id.
        /// </summary>
        public int masterDressId;
        public int arousalFlag;
        public int countDressRetype;
        public int dressLevel;
    } //class DataDress
} //namespace Magic
