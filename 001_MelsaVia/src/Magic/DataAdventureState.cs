using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// The player's state of an adventure; state 1 is a cleared one.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataAdventureState : IStructure
    {
        public int masterAdventureId;
        public int state;
    } //class DataAdventureState
} //namespace Magic
