using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Same shape, for a followed user.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataCharacterFollow : DataCharacter
    {
    } //class DataCharacterFollow
} //namespace Magic
