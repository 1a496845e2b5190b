using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidBossEntryEncount : DataRaidBoss
    {
    } //class DataRaidBossEntryEncount
} //namespace Magic
