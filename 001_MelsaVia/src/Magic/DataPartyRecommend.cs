using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Same shape, for a recommended user.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataPartyRecommend : DataParty
    {
    } //class DataPartyRecommend
} //namespace Magic
