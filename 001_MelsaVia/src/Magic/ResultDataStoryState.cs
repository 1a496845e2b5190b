using System;

namespace Magic
{
    /// <summary>
    /// The state of a story as the quest list works it out, with its remaining challenge count.
    /// </summary>
    public class ResultDataStoryState
    {
        public int masterWorldId;
        public int masterStoryId;
        public int state;
        public int restChallengeCount;
        public DateTime restChallengeCountUpdateTime;
    } //class ResultDataStoryState
} //namespace Magic
