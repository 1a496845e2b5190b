using Aries.Common;

namespace Magic
{
    /// <summary>
    /// The battle mission states the server sent last.
    /// </summary>
    public class DataBattleMissionStateModel
    {
        /// <summary>
        /// Keeps the states in the store, replacing those of an earlier reply.
        /// </summary>
        public void Save(DataBattleMissionState[] list)
        {
            MemoryDataStore.Instance.SetModel<DataBattleMissionState[]>(list);
        }
    } //class DataBattleMissionStateModel
} //namespace Magic
