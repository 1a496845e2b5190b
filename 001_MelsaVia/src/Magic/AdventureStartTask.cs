/*
 * Sends an adventure start request and, when the reply comes, keeps the returned adventure state
 * in MemoryDataStore before calling back. ConnectionTaskRunner.Run calls Init to build the single
 * POST connection and then Start, and the reply arrives later through OnSuccess.
 */
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;

namespace Magic
{
    /// <summary>
    /// Tells the server an adventure starts and keeps its state (one DataAdventureState) before
    /// calling back.
    /// </summary>
    public class AdventureStartTask : UniqueConnectionTask
    {
        const string ROOTING = "/game_client/api/adventure/start";

        private AdventureStartRequest _requestData;
        private System.Action _onSuccess;

        public AdventureStartTask(AdventureStartRequest requestData, System.Action onSuccess)
        {
            _requestData = requestData;
            _onSuccess = onSuccess;
        }

        public override void Init()
        {
            connections = new List<Connection>()
            {
                SignedMsgPackDataAPI.Post<AdventureStartRequest,AdventureStartResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess)
            };
        }

        private void OnSuccess(AdventureStartResponse response)
        {
            if (response != null)
            {
                // The state is stored before the caller's callback runs, so the callback reads the
                // new state. It is set as a single DataAdventureState, not as the
                // DataAdventureState[] list that QuestListTask stores.
                MemoryDataStore.Instance.SetModel(response.dataAdventureState);
                if (_onSuccess != null)
                {
                    _onSuccess();
                }
            }
            else
            {
                // A null reply raises an application error, and the caller's callback is never
                // called.
                OnApplicationError("Response Null " + ROOTING);
            }
        }
    }
}
