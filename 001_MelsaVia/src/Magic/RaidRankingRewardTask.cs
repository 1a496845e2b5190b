/*
 * Claims the raid ranking reward and stores the updated event, reward, score and raid-count state
 * from the reply. Init builds one SignedMsgPackDataAPI POST to ROOTING whose decoded reply reaches
 * OnSuccess. OnSuccess writes four models and then runs the caller's action; a null reply raises
 * an application error instead.
 */
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;

namespace Magic
{
    /// <summary>
    /// レイド ランキング報酬受け取りタスク.
    /// </summary>
    public class RaidRankingRewardTask : UniqueConnectionTask
    {
        /// <summary>
        /// ルート.
        /// </summary>
        private const string ROOTING = "/game_client/api/quest/raid/ranking/reward";

        /// <summary>
        /// リクエスト送信モデル.
        /// </summary>
        private DataRaidRankingRewardRequest _requestData = null;

        /// <summary>
        /// 成功時ハンドラー.
        /// </summary>
        private Action _onSuccess = null;

        /// <summary>
        /// レイド ランキング報酬受け取りタスク.
        /// </summary>
        /// <param name="requestData">リクエスト送信モデル.</param>
        /// <param name="onSuccess">成功時のハンドラー.</param>
        public RaidRankingRewardTask(DataRaidRankingRewardRequest requestData, Action onSuccess)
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
                SignedMsgPackDataAPI.Post<DataRaidRankingRewardRequest, DataRaidRankingRewardResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess)
            };
        }

        /// <summary>
        /// 通信成功ハンドラー
        /// </summary>
        /// <param name="response"></param>
        private void OnSuccess(DataRaidRankingRewardResponse response)
        {
            if (response != null)
            {
                // The four models are stored exactly as received, replacing the user event and
                // ranking data cached by the other raid tasks under the same types.
                MemoryDataStore.Instance.SetModel<DataUserEvent>(response.dataUserEvent);
                MemoryDataStore.Instance.SetModel<DataEventRankingReward[]>(response.dataEventRankingRewardList);
                MemoryDataStore.Instance.SetModel<DataEventRankingScore[]>(response.dataEventRankingScoreList);
                MemoryDataStore.Instance.SetModel<DataRaidCount>(response.dataRaidCount);

                // The action runs only after all four writes, so it sees the post-reward state.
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
