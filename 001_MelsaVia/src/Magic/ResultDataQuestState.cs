namespace Magic
{
    /// <summary>
    /// The state of a quest as the quest list works it out.
    /// </summary>
    public class ResultDataQuestState
    {
        public int masterQuestId;
        public int difficultyType;
        public int state;
    } //class ResultDataQuestState
} //namespace Magic
