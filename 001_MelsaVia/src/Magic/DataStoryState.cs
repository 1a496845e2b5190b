using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A story's remaining challenge count and when it was last counted.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataStoryState : IStructure
    {
        public int masterStoryId;
        public int restChallengeCount;
        public DateTime restChallengeCountUpdateTime;
    } //class DataStoryState
} //namespace Magic
