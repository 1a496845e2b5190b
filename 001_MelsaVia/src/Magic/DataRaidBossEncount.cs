using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Each DataRaidBoss subclass adds no fields; the type name tells the client which list the
    /// boss came from.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidBossEncount : DataRaidBoss
    {
    } //class DataRaidBossEncount
} //namespace Magic
