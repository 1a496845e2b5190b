using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Same shape, sent for a friend rather than the player.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataUserEventFriend : DataUserEvent
    {
    } //class DataUserEventFriend
} //namespace Magic
