using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Same shape, for a recommended user.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataUserRecommend : DataUser
    {
    } //class DataUserRecommend
} //namespace Magic
