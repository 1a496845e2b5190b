using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// An adventure's state as the server keeps it; 1 is cleared.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataAdventureState : IStructure
    {
        public int masterAdventureId;
        public int state;
    } //class DataAdventureState
} //namespace Magic
