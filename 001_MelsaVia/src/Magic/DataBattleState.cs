using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A battle's state as the server keeps it; 1 is cleared.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataBattleState : IStructure
    {
        public int masterBattleId;
        public int state;
    } //class DataBattleState
} //namespace Magic
