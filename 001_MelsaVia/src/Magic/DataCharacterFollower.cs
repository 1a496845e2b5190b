using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Same shape, for a follower.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataCharacterFollower : DataCharacter
    {
    } //class DataCharacterFollower
} //namespace Magic
