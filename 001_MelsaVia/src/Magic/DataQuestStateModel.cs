using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// The quest states the quest list worked out last.
    /// </summary>
    public class DataQuestStateModel
    {
        private ResultDataQuestState[] list = new ResultDataQuestState[0];

        /// <summary>
        /// Keeps the states and stores both them and this model, where the quest and event screens
        /// read them.
        /// </summary>
        public void Save(ResultDataQuestState[] list)
        {
            this.list = list;
            MemoryDataStore.Instance.SetModel<ResultDataQuestState[]>(list);
            MemoryDataStore.Instance.SetModel<DataQuestStateModel>(this);
        }

        /// <summary>
        /// The state of the quest at that difficulty, or null.
        /// </summary>
        public ResultDataQuestState GetByDifficultyTypeAndMasterQuestId(int difficultyType, int masterQuestId)
        {
            return Array.Find(list, x => x.difficultyType == difficultyType && x.masterQuestId == masterQuestId);
        }
    } //class DataQuestStateModel
} //namespace Magic
