/*
 * Fetches the quest, battle, adventure and story states and the item list in one signed POST, and
 * stores each in MemoryDataStore before calling back. Init wires OnSuccess and OnLogicalError to
 * the connection. A null reply becomes an application error, and a logical error is handed to the
 * caller as a PokkeResError.
 */
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;

namespace Magic
{
    /// <summary>
    /// Fetches the player's quest, battle, adventure and story states and items for the quest list.
    /// </summary>
    public class QuestListTask : UniqueConnectionTask
    {
        private const string ROOTING = "/game_client/api/quest/list";

        private Action _onSuccess = null;

        private Action<PokkeResError> _onError = null;

        public QuestListTask(Action onSuccess, Action<PokkeResError> onError)
        {
            _onSuccess = onSuccess;
            _onError = onError;
        }

        public override void Init()
        {
            connections = new List<Connection>
            {
                SignedMsgPackDataAPI.Post<QuestListRequest, QuestListResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), new QuestListRequest(), OnSuccess, OnLogicalError)
            };
        }

        private void OnSuccess(QuestListResponse response)
        {
            if (response != null)
            {
                // Each list replaces the one stored by the last quest list. All five are set
                // before the callback runs, so it sees a single consistent reply.
                MemoryDataStore.Instance.SetModel<DataQuestState[]>(response.dataQuestStateList);
                MemoryDataStore.Instance.SetModel<DataBattleState[]>(response.dataBattleStateList);
                MemoryDataStore.Instance.SetModel<DataAdventureState[]>(response.dataAdventureStateList);
                MemoryDataStore.Instance.SetModel<DataStoryState[]>(response.dataStoryStateList);
                // Items are stored under the name GameRootDataItemList, so a reader must use that
                // same name to get them.
                MemoryDataStore.Instance.SetModel<DataItem[]>("GameRootDataItemList", response.dataItemList);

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

        /// <summary>
        /// Only the error code is carried over into the PokkeResError and the response is dropped.
        /// When no handler was given, the error goes no further.
        /// </summary>
        private void OnLogicalError(TelvonexResError error, QuestListResponse response)
        {
            if (_onError != null)
            {
                _onError(new PokkeResError { code = error.code });
            }
        }
    }

    public class QuestListRequest : ReqBase, PokkeReqBase
    {
    }

    public class QuestListResponse : MagicResBase
    {
        public DataQuestState[] dataQuestStateList;
        public DataBattleState[] dataBattleStateList;
        public DataAdventureState[] dataAdventureStateList;
        public DataStoryState[] dataStoryStateList;
        public DataItem[] dataItemList;
    }
}
