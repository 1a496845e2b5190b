using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// An item the player holds.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataItem : IStructure
    {
        public int masterItemId;
        public int num;
    } //class DataItem
} //namespace Magic
