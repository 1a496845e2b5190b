/*
 * Serializable record with two integer indicators and two nested enums whose members are Non = 0
 * and exist = 1.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidReward : IStructure
    {
        public int isRaidBoss;
        public int isRaidHelpRequest;
        /// <summary>
        /// The name repeats the one in DataRaid, but this enum has different members: Non and
        /// exist.
        /// </summary>
        public enum RaidBossState
        {
            Non,
            exist,
        };
        public enum RaidHelpRequestState
        {
            Non,
            exist,
        };
    } //class DataRaidReward
} //namespace Magic
