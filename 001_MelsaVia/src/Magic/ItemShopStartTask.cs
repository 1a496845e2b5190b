/*
 * Posts a signed MsgPack request to the shop limit data endpoint. When the response is non-null,
 * its dataItemShop model is stored in MemoryDataStore and then the optional callback runs; a null
 * response goes to OnApplicationError instead.
 */
namespace Magic{
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;

	public class ItemShopStartTask : UniqueConnectionTask
    {
        const string ROOTING = "/game_client/api/item/shop/limit/data";

        private ItemShopStartRequest _requestData;
        private System.Action _onSuccess;

        public ItemShopStartTask(ItemShopStartRequest requestData, System.Action onSuccess)
        {
            _requestData = requestData;
            _onSuccess = onSuccess;
        }

        public override void Init()
        {
            connections = new List<Connection>()
            {
                SignedMsgPackDataAPI.Post<ItemShopStartRequest,ItemShopStartResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess)
            };
        }

        private void OnSuccess(ItemShopStartResponse response)
        {
            if (response != null)
            {
                MemoryDataStore.Instance.SetModel(response.dataItemShop);
                // The callback is optional, so a null action just skips notification.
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
