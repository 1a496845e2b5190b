using Aries.Common;

namespace Magic
{
    /// <summary>
    /// The world states the quest list worked out last.
    /// </summary>
    public class DataWorldStateModel
    {
        /// <summary>
        /// Keeps the states in the store, replacing those of the last quest list.
        /// </summary>
        public void Save(ResultDataWorldState[] list)
        {
            MemoryDataStore.Instance.SetModel<ResultDataWorldState[]>(list);
        }
    } //class DataWorldStateModel
} //namespace Magic
