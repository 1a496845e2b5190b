namespace Magic
{
    /// <summary>
    /// MasterWorld.Param.eventType of the event worlds, as MasterWorld.EventType numbers them.
    /// </summary>
    public enum eRankingEventType
    {
        RANKING = (int)MasterWorld.EventType.Ranking,
        RAID = (int)MasterWorld.EventType.Raid,
    }
}
