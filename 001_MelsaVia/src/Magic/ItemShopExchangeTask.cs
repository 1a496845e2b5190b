/*
 * Sends a signed MsgPack POST for an item shop exchange and, when the response is non-null,
 * updates the in-memory client state to match it. Init builds the one connection, whose callback
 * is OnSuccess. That callback stores the returned shop data and gem balance and deducts the item's
 * price locally from the currency named in the master ItemShop row. It then merges the returned
 * items into the "GameRootDataItemList" array and calls the caller's action. A null response goes
 * to OnApplicationError, and the action is not called.
 */
namespace Magic{
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;

	public class ItemShopExchangeTask : UniqueConnectionTask
    {
        /// <summary>
        /// GlobalDefine.CreateConnectionApiUrl turns this path into the request URL, and the
        /// null-response error text reuses it.
        /// </summary>
        const string ROOTING = "/game_client/api/item/shop/exchange";

        private ItemShopExchangeRequest _requestData;
        private System.Action _onSuccess;

        public ItemShopExchangeTask(ItemShopExchangeRequest requestData, System.Action onSuccess)
        {
            _requestData = requestData;
            _onSuccess = onSuccess;
        }

        public override void Init()
        {
            // Each Init replaces the connection list with a single POST whose callback is
            // OnSuccess.
            connections = new List<Connection>()
            {
                SignedMsgPackDataAPI.Post<ItemShopExchangeRequest,ItemShopExchangeResponse>(GlobalDefine.CreateConnectionApiUrl(ROOTING), _requestData, OnSuccess)
            };
        }

        private void OnSuccess(ItemShopExchangeResponse response)
        {
            if (response != null)
            {
                // Limit
                MemoryDataStore.Instance.SetModel(response.dataItemShop);
                HcWallet.Instance.Set(response.balanceGem);

                // Shop Item Buy
                var dataItems
                    = new List<DataItem>(MemoryDataStore.Instance.GetModel<DataItem[]>("GameRootDataItemList"));

                // masterItemShop から当該アイテムの通貨消費数＋通貨マスターIDを探す
                var itemShopParam = MasterLoader.Instance.ItemShop.param.Find(x => x.masterItemShopId == _requestData.masterItemShopId );
                // If no master row matches masterItemShopId, nothing is deducted, but the returned
                // items are still merged below.
                if( itemShopParam != null ){
                    // 該当するアイテムが見つかった場合
                    switch( itemShopParam.currencyItemId ){
                        case 4000:
                            // HC 引き落とし（現在は使われてない）
                            break;
                        case 5000:
                            // リフ引き落とし
                            var dataUserGame = MemoryDataStore.Instance.GetModel<DataUserGame>();
                            if( dataUserGame != null ){
                                dataUserGame.riff -= itemShopParam.price;
                                // Clamps at zero: with riff 100 and price 150 the result would be
                                // -50, so it is stored as 0.
                                if( dataUserGame.riff < 0 ){ dataUserGame.riff = 0; }
                            }
                            MemoryDataStore.Instance.SetModel(dataUserGame);
                            break;
                        default:
                            // その他の通貨項目
                            var index = dataItems.FindIndex(x => x.masterItemId == itemShopParam.currencyItemId );
                            // If the player holds none of the currency item, nothing is deducted.
                            if (index >= 0)
                            {
                                dataItems[index].num -= itemShopParam.price;
                                if( dataItems[index].num < 0 ){
                                    dataItems[index].num = 0;
                                }
                            }
                            break;
                    }
                }

                // アイテムリストの内容反映
                foreach (var dataitem in response.dataItemList)
                {
                    // A returned item replaces the whole entry with the same masterItemId,
                    // including a currency entry reduced above. Ids not yet held are appended.
                    var index = dataItems.FindIndex(x => x.masterItemId == dataitem.masterItemId);
                    if (index >= 0)
                    {
                        dataItems[index] = dataitem;
                    }
                    else
                    {
                        dataItems.Add(dataitem);
                    }
                }
                // The merged list is written back as an array under the same key it was read from.
                MemoryDataStore.Instance.SetModel("GameRootDataItemList", dataItems.ToArray());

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
