using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidBossEndHelp : DataRaidBoss
    {
    } //class DataRaidBossEndHelp
} //namespace Magic
