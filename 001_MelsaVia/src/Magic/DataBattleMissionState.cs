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
    } //class DataBattleMissionState
} //namespace Magic
