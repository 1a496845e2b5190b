/*
 * Fetches the raid boss lists and caches them by type. Init builds one SignedMsgPackDataAPI POST
 * to ROOTING whose decoded reply reaches OnSuccess. OnSuccess stores six boss arrays from the
 * reply and then runs the caller's action; a null reply raises an application error instead.
 */
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;

namespace Magic
{
    /// <summary>
    /// バトルタスク.
    /// </summary>
    public class RaidTask : UniqueConnectionTask
    {
        /// <summary>
        /// ルート.
        /// </summary>
        private const string ROOTING = "/game_client/api/quest/raid";

        /// <summary>
        /// リクエスト送信モデル.
        /// </summary>
        private DataRaidRequest _requestData = null;

        /// <summary>
        /// 成功時ハンドラー.
        /// </summary>
        private Action _onSuccess = null;

        /// <summary>
        /// バトルタスク.
        /// </summary>
        /// <param name="requestData">リクエスト送信モデル.</param>
        /// <param name="onSuccess">成功時のハンドラー.</param>
        public RaidTask(DataRaidRequest requestData, Action onSuccess)
        {
            // onSuccess may be null; OnSuccess checks it before calling.
            _requestData = requestData;
            _onSuccess = onSuccess;
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        public override void Init()
        {
            connections = new List<Connection>
            {
                SignedMsgPackDataAPI.Post<DataRaidRequest, DataRaidResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess)
            };
        }

        /// <summary>
        /// 通信成功ハンドラー
        /// </summary>
        /// <param name="response"></param>
        private void OnSuccess(DataRaidResponse response)
        {
            if (response != null)
            {
                // The six boss lists, split into encounter and help kinds with entry, no-entry and
                // ended states, are each stored under their own type exactly as received.
                MemoryDataStore.Instance.SetModel<DataRaidBossEntryEncount[]>(response.entryEncountList);
                MemoryDataStore.Instance.SetModel<DataRaidBossNoEntryEncount[]>(response.noEntryEncountList);
                MemoryDataStore.Instance.SetModel<DataRaidBossEntryHelp[]>(response.entryHelpList);
                MemoryDataStore.Instance.SetModel<DataRaidBossNoEntryHelp[]>(response.noEntryHelpList);
                MemoryDataStore.Instance.SetModel<DataRaidBossEndEncount[]>(response.endEncountList);
                MemoryDataStore.Instance.SetModel<DataRaidBossEndHelp[]>(response.endHelpList);

                // The action runs only after all six lists are stored, so it can read them.
                if (_onSuccess != null)
                {
                    _onSuccess();
                }
            }
            else
            {
                // A null reply stores nothing and skips the action.
                OnApplicationError("Response Null " + ROOTING);
            }
        }
    }
}
