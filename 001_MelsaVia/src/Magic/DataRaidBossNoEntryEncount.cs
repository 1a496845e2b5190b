using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidBossNoEntryEncount : DataRaidBoss
    {
    } //class DataRaidBossNoEntryEncount
} //namespace Magic
