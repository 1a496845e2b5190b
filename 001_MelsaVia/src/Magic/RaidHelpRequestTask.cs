/*
 * Posts a raid help request and treats any non-null reply as success. Init builds one
 * SignedMsgPackDataAPI POST to ROOTING whose decoded reply goes to OnSuccess. OnSuccess stores
 * nothing from the reply and only runs the caller's action; a null reply raises an application
 * error instead.
 */
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;

namespace Magic
{
    /// <summary>
    /// ヘルプ依頼のタスク.
    /// </summary>
    public class RaidHelpRequestTask : UniqueConnectionTask
    {
        /// <summary>
        /// ルート.
        /// </summary>
        private const string ROOTING = "/game_client/api/quest/raid/help/request";

        /// <summary>
        /// リクエスト送信モデル.
        /// </summary>
        private DataRaidHelpRequestRequest _requestData = null;

        /// <summary>
        /// 成功時ハンドラー.
        /// </summary>
        private Action _onSuccess = null;

        /// <summary>
        /// ヘルプ依頼のタスク.
        /// </summary>
        /// <param name="requestData">リクエスト送信モデル.</param>
        /// <param name="onSuccess">成功時のハンドラー.</param>
        public RaidHelpRequestTask(DataRaidHelpRequestRequest requestData, Action onSuccess)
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
            // A one-entry connection list whose decoded DataRaidHelpRequestResponse is handed to
            // OnSuccess.
            connections = new List<Connection>
            {
                SignedMsgPackDataAPI.Post<DataRaidHelpRequestRequest, DataRaidHelpRequestResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess)
            };
        }

        /// <summary>
        /// 通信成功ハンドラー
        /// </summary>
        /// <param name="response"></param>
        private void OnSuccess(DataRaidHelpRequestResponse response)
        {
            // The reply's fields are never read; only whether it is null decides between the
            // caller's action and the error.
            if (response != null)
            {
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
