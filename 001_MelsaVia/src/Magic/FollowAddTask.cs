/*
 * Asks the server to follow the player whose open user id the request carries, then calls back;
 * nothing from the reply is stored. Init builds one signed POST. The caller's logical-error
 * handler is passed straight to it and receives the reply as well, while a reply that decodes as
 * null becomes an application error.
 */
using Aries.Http;
using System;
using System.Collections.Generic;

namespace Magic
{
    /// <summary>
    /// Follows another player, named by their open user id.
    /// </summary>
    public class FollowAddTask : UniqueConnectionTask
    {
        private const string ROOTING = "/game_client/api/friend/follow/add";

        private DataFollowAddRequest _requestData = null;

        private Action _onSuccess = null;

        private Action<TelvonexResError, DataFollowAddResponse> _onLogicalError = null;

        public FollowAddTask(DataFollowAddRequest requestData, Action onSuccess, Action<TelvonexResError, DataFollowAddResponse> onLogicalError)
        {
            _requestData = requestData;
            _onSuccess = onSuccess;
            _onLogicalError = onLogicalError;
        }

        public override void Init()
        {
            connections = new List<Connection>
            {
                SignedMsgPackDataAPI.Post<DataFollowAddRequest, DataFollowAddResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess, _onLogicalError)
            };
        }

        /// <summary>
        /// The response type has no fields, so a non-null reply is the whole success check.
        /// </summary>
        private void OnSuccess(DataFollowAddResponse response)
        {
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

    public class DataFollowAddRequest : ReqBase, TelvonexReqBase
    {
        /// <summary>
        /// The public id string, as in DataUser.openUserId, not the numeric userId.
        /// </summary>
        public string openUserId;
    }

    public class DataFollowAddResponse : MagicResBase
    {
    }
}
