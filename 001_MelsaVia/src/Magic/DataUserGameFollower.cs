using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Same shape, for a follower.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataUserGameFollower : DataUserGame
    {
    } //class DataUserGameFollower
} //namespace Magic
