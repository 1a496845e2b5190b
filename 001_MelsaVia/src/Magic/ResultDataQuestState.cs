namespace Magic
{
    /// <summary>
    /// The state of a quest as the quest list works it out.
    /// </summary>
    public class ResultDataQuestState
    {
        public int masterStoryId;
        public int masterQuestId;
        public int difficultyType;
        public int questType;
        public int state;
        public int releaseState;

        /// <summary>
        /// releaseState values.
        /// </summary>
        public enum ReleaseState
        {
            NotOpen = 0,
            Open = 1,
        }
    } //class ResultDataQuestState
} //namespace Magic
