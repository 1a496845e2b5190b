/*
 * Serializable result record for a raid score, holding attack volume, several score parts, totals,
 * and the int flags isBonusTime and isOver.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataRaidScoreResult : IStructure
    {
        public int attackVolume;
        public int getScore;
        public int defeatedScore;
        public int bonusScore;
        public int lifeCountBonus;
        public int isBonusTime;
        public int gainScore;
        public int totalScore;
        public int isOver;
        public int itemBonusScore;
    } //class DataRaidScoreResult
} //namespace Magic
