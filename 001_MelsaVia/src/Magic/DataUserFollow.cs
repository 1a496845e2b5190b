using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Same shape, for a followed user.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataUserFollow : DataUser
    {
    } //class DataUserFollow
} //namespace Magic
