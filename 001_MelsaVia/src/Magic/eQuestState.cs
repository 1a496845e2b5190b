namespace Magic
{
    /// <summary>
    /// ResultDataQuestState.state values; 1 is a cleared quest, as a cleared battle's state.
    /// </summary>
    public enum eQuestState
    {
        CLEAR = 1,
    }
}
