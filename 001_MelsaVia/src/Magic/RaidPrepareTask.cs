/*
 * Runs the event quest-prepare request and caches the user's game, event, ranking-score, item and
 * raid state from the reply. Init posts one request to ROOTING and passes the optional
 * logical-error handler from the constructor along with OnSuccess. OnSuccess writes five models to
 * the store before running the caller's action; a null reply raises an application error and runs
 * neither the action nor any store write.
 */
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;

namespace Magic
{
    /// <summary>
    /// クエスト準備(イベント)のタスク.
    /// </summary>
    public class RaidPrepareTask : UniqueConnectionTask
    {
        /// <summary>
        /// ルート.
        /// </summary>
        private const string ROOTING = "/game_client/api/quest/raid/prepare";

        /// <summary>
        /// リクエスト送信モデル.
        /// </summary>
        private DataRaidPrepareRequest _requestData = null;

        /// <summary>
        /// 成功時ハンドラー.
        /// </summary>
        private Action _onSuccess = null;

        /// <summary>
        /// エラーハンドラー
        /// </summary>
        private Action<TelvonexResError, DataRaidPrepareResponse> _onLogicalError = null;

        /// <summary>
        /// クエスト準備のタスク.
        /// </summary>
        /// <param name="requestData">リクエスト送信モデル.</param>
        /// <param name="onSuccess">成功時のハンドラー.</param>
        public RaidPrepareTask(DataRaidPrepareRequest requestData, Action onSuccess, Action<TelvonexResError, DataRaidPrepareResponse> onLogicalError = null)
        {
            _requestData = requestData;
            _onSuccess = onSuccess;
            // The handler defaults to null when omitted and is passed to Post unchanged.
            _onLogicalError = onLogicalError;
        }

        /// <summary>
        /// 初期化.
        /// </summary>
        public override void Init()
        {
            // The reply goes to OnSuccess; a logical error goes to the handler given to the
            // constructor.
            connections = new List<Connection>
            {
                SignedMsgPackDataAPI.Post<DataRaidPrepareRequest, DataRaidPrepareResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess, _onLogicalError)
            };
        }

        /// <summary>
        /// 通信成功ハンドラー
        /// </summary>
        /// <param name="response"></param>
        private void OnSuccess(DataRaidPrepareResponse response)
        {
            // A null reply skips all five store writes and the caller's action.
            if (response != null)
            {
                MemoryDataStore.Instance.SetModel<DataUserGame>(response.dataUserGame);
                MemoryDataStore.Instance.SetModel<DataUserEvent>(response.dataUserEvent);
                MemoryDataStore.Instance.SetModel<DataEventRankingScore[]>(response.dataEventRankingScoreList);
                // The item list is stored under the named key "GameRootDataItemList", unlike the
                // other four models, so code reading it must use the same key.
                MemoryDataStore.Instance.SetModel<DataItem[]>("GameRootDataItemList", response.dataItemList);
                MemoryDataStore.Instance.SetModel<DataRaid>(response.dataRaid);

                // The action runs only after all five models are stored, so it can read them.
                if (_onSuccess != null)
                {
                    _onSuccess();
                }
            }
            else
            {
                OnApplicationError("Response Null " + ROOTING);
            }
        }
    }
}
