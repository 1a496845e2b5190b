using Aries.Common;

namespace Magic
{
    /// <summary>
    /// The story states the quest list worked out last.
    /// </summary>
    public class DataStoryStateModel
    {
        /// <summary>
        /// Keeps the states in the store, replacing those of the last quest list.
        /// </summary>
        public void Save(ResultDataStoryState[] list)
        {
            MemoryDataStore.Instance.SetModel<ResultDataStoryState[]>(list);
        }
    } //class DataStoryStateModel
} //namespace Magic
