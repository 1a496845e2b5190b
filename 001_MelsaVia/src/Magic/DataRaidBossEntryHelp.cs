using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidBossEntryHelp : DataRaidBoss
    {
    } //class DataRaidBossEntryHelp
} //namespace Magic
