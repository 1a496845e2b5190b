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

        /// <summary>
        /// The stored state of the mission; null when there is none.
        /// </summary>
        public DataBattleMissionState GetDataBattleMissionStateByMasterBattleMissionId(long masterBattleMissionId)
        {
            DataBattleMissionState[] list = MemoryDataStore.Instance.GetModel<DataBattleMissionState[]>();
            return list == null ? null : System.Array.Find(list, x => x.masterBattleMissionId == masterBattleMissionId);
        }
    } //class DataBattleMissionStateModel
} //namespace Magic
