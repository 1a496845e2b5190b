/*
 * Fetches the raid ranking list and caches the results for whoever runs next. Init builds one
 * SignedMsgPackDataAPI POST to ROOTING whose decoded reply reaches OnSuccess. OnSuccess stores six
 * models from the reply, then runs the caller's action; a null reply raises an application error
 * instead.
 */
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Magic
{
    /// <summary>
    /// レイド ランキング一覧取得タスク.
    /// </summary>
    public class RaidRankingListTask : UniqueConnectionTask
    {
        /// <summary>
        /// ルート.
        /// </summary>
        private const string ROOTING = "/game_client/api/quest/raid/ranking/list";

        /// <summary>
        /// リクエスト送信モデル.
        /// </summary>
        private DataRaidRankingListRequest _requestData = null;
        
        /// <summary>
        /// 成功時ハンドラー.
        /// </summary>
        private Action _onSuccess = null;

        /// <summary>
        /// レイド ランキング一覧取得タスク.
        /// </summary>
        /// <param name="requestData">リクエスト送信モデル.</param>
        /// <param name="onSuccess">成功時のハンドラー.</param>
        public RaidRankingListTask(DataRaidRankingListRequest requestData, Action onSuccess)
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
                SignedMsgPackDataAPI.Post<DataRaidRankingListRequest, DataRaidRankingListResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess)
            };
        }

        /// <summary>
        /// 通信成功ハンドラー
        /// </summary>
        /// <param name="response"></param>
        private void OnSuccess(DataRaidRankingListResponse response)
        {
            if (response != null)
            {
                // Both a single DataEventRankingScore and a DataEventRankingScore[] list are
                // stored, as two separate model types, so one does not replace the other.
                MemoryDataStore.Instance.SetModel<DataEventRankingScore>(response.dataEventRankingScore);
                // The user, game, ranking-party and user-event arrays are each stored as received,
                // with no filtering or merging.
                MemoryDataStore.Instance.SetModel<DataUser[]>(response.dataUserList);
                MemoryDataStore.Instance.SetModel<DataUserGame[]>(response.dataUserGameList);
                MemoryDataStore.Instance.SetModel<DataEventRankingParty[]>(response.dataEventRankingPartyList);
                MemoryDataStore.Instance.SetModel<DataEventRankingScore[]>(response.dataEventRankingScoreList);
                MemoryDataStore.Instance.SetModel<DataUserEvent[]>(response.dataUserEventList);

                // The action runs only after all six models are stored.
                if (_onSuccess != null)
                {
                    _onSuccess();
                }
            }
            else
            {
                // The route in the message identifies which request came back empty.
                OnApplicationError("Response Null " + ROOTING);
            }
        }
    }
}
