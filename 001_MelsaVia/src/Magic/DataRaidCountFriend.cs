using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Same counters, sent for a friend rather than the player.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidCountFriend : DataRaidCount
    {
    } //class DataRaidCountFriend
} //namespace Magic
