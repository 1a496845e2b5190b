/*
 * Reloads the player's party rows and slot rows from the server after an edit, and replaces both
 * lists in MemoryDataStore before calling back. Init posts an empty request, and the two arrays in
 * the reply are stored as they come.
 */
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;

namespace Magic
{
    /// <summary>
    /// Fetches the player's parties again after they were edited.
    /// </summary>
    public class PartyEditListTask : UniqueConnectionTask
    {
        private const string ROOTING = "/game_client/api/party/edit/list";

        private Action _onSuccess = null;

        public PartyEditListTask(Action onSuccess)
        {
            _onSuccess = onSuccess;
        }

        public override void Init()
        {
            connections = new List<Connection>
            {
                SignedMsgPackDataAPI.Post<PartyEditListRequest, PartyEditListResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), new PartyEditListRequest(), OnSuccess)
            };
        }

        private void OnSuccess(PartyEditListResponse response)
        {
            if (response != null)
            {
                // Both arrays are set before the callback, so the caller reads party rows and slot
                // rows taken from the same reply.
                MemoryDataStore.Instance.SetModel<DataParty[]>(response.dataPartyList);
                MemoryDataStore.Instance.SetModel<DataPartySub[]>(response.dataPartySubList);

                if (_onSuccess != null)
                {
                    _onSuccess();
                }
            }
            else
            {
                // On a null reply neither list is replaced and the callback is not called.
                OnApplicationError("Response Null " + ROOTING);
            }
        }
    }

    public class PartyEditListRequest : ReqBase, PokkeReqBase
    {
    }

    public class PartyEditListResponse : MagicResBase
    {
        public DataParty[] dataPartyList;
        public DataPartySub[] dataPartySubList;
    }
}
