/*
 * Posts a dress-list request through SignedMsgPackDataAPI and stores the three lists from the
 * reply in the shared MemoryDataStore. Init builds the one connection, and its reply is routed to
 * OnSuccess. A non-null reply is stored and then the caller's callback runs; a null reply is
 * reported as an application error instead.
 */
namespace Magic
{
    public class DressListAllTask : UniqueConnectionTask
    {
        private const string ROOTING = "/game_client/api/dress/list";

        private DressListAllRequest _requestData;
        private System.Action _onSuccess;

        public DressListAllTask(
            DressListAllRequest requestData,
            System.Action onSuccess)
        {
            _requestData = requestData;
            _onSuccess = onSuccess;
        }

        public override void Init()
        {
            // The list holds a single POST to the URL built from ROOTING, and its reply is handed
            // to OnSuccess.
            connections = new System.Collections.Generic.List<Aries.Http.Connection>()
            {
                SignedMsgPackDataAPI.Post<DressListAllRequest, DressListAllResponse>(
                    GlobalDefine.CreateConnectionApiUrl(ROOTING),
                    _requestData,
                    (response) => { OnSuccess(response); },
                    null,
                    null
                ),
            };
        }

        private void OnSuccess(DressListAllResponse response)
        {
            if (response != null)
            {
                Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(response.dataDressList);

                Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(response.dataDressNoteStepList);

                Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.SetModel(response.dataCombinationAbilityList);


                // This runs only after all three models are stored, so the callback can read them;
                // a null callback is skipped.
                if (_onSuccess != null)
                {
                    _onSuccess();
                }
            }
            else
            {
                // A null reply never calls _onSuccess; the route is added so the message shows
                // which endpoint failed.
                OnApplicationError("Response Null " + ROOTING);
            }
        }
    }
}
