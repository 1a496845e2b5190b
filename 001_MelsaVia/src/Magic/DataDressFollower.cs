using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Same shape, for a follower.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataDressFollower : DataDress
    {
    } //class DataDressFollower
} //namespace Magic
