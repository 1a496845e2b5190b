using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A player's progress in an event.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataUserEvent : IStructure
    {
    } //class DataUserEvent
} //namespace Magic
