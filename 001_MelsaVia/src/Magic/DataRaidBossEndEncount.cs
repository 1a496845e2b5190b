using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidBossEndEncount : DataRaidBoss
    {
    } //class DataRaidBossEndEncount
} //namespace Magic
