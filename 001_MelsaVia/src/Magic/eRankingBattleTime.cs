namespace Magic
{
    /// <summary>
    /// The battle kinds of an event world (MasterEventRaid's normal, strong and rare battles).
    /// </summary>
    public enum eRankingBattleTime
    {
        RANKING_BATTLE_NMAL,
        RANKING_BATTLE_STRONG,
        RANKING_BATTLE_RARE,
        RANKING_BATTLE_MAX,
    }
}
