using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// The state of a battle mission.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataBattleMissionState : IStructure
    {
        public long masterBattleMissionId;
        public int state;
        /// <summary>
        /// state values; Closed is an achieved mission.
        /// </summary>
        public enum State
        {
            Open,
            Closed,
        }
    } //class DataBattleMissionState
} //namespace Magic
