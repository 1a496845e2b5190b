using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A quest's state as the server keeps it; 1 is released.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataQuestState : IStructure
    {
        public int masterQuestId;
        public int state;
    } //class DataQuestState
} //namespace Magic
