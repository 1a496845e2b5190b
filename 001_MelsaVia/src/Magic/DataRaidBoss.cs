/*
 * Serializable record of one raid boss instance: ids, current and max HP, lv, result, entry,
 * help-request, score and damage fields, plus the encountering user's name. Several int fields sit
 * beside nested enums of matching names, whose members take values from 0 in declaration order.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidBoss : IStructure
    {
        public ulong dataRaidBossStatusId;
        public int masterEventRaidEnemyId;
        public int masterEventRaidId;
        public int masterWorldId;
        public int nowHp;
        public int maxHp;
        public int lv;
        public int resultStatus;
        public int isHelpRequest;
        public int entryCount;
        public DateTime ctime;
        public ulong userId;
        public int score;
        public int attackDamage;
        public int raidType;
        public int isWin;
        public int entryType;
        public string encountUserName;
        /// <summary>
        /// The resultStatus field is a plain int, so a value of 3 lines up with Escape only by that
        /// ordering.
        /// </summary>
        public enum ResultStatus
        {
            Non,
            Sortie,
            Crimmed,
            Escape,
        };
        public enum EntryType
        {
            Non,
            Discovery,
            Participate,
        };
        public enum RaidType
        {
            Non,
            Normal,
            Powerful,
            Rare,
        };
        /// <summary>
        /// WinState has no Non member, so Lose is 0 and Won is 1, while the other enums start with
        /// Non = 0.
        /// </summary>
        public enum WinState
        {
            Lose,
            Won,
        };
        public enum HelpRequestState
        {
            Non,
            Exist,
        };
    } //class DataRaidBoss
} //namespace Magic
