using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidBossNoEntryHelp : DataRaidBoss
    {
    } //class DataRaidBossNoEntryHelp
} //namespace Magic
