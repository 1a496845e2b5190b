/*
 * Serializable record of three integer raid indicators, with two nested enums, RaidBossState and
 * RaidHelpRequestState, declared beside them.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaid : IStructure
    {
        public int isRaidBoss;
        public int isRaidHelpRequest;
        public int isRaidBonusTime;
        /// <summary>
        /// The members take the default values 0 to 3 in declaration order, so Non is 0 and Rare is
        /// 3.
        /// </summary>
        public enum RaidBossState
        {
            Non,
            Normal,
            Powerful,
            Rare,
        };
        public enum RaidHelpRequestState
        {
            Non,
            Exist,
        };
    } //class DataRaid
} //namespace Magic
