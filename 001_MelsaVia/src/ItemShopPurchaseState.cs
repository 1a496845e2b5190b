/*
 * On entering the state, a coroutine shows the loading icon, sends an item shop exchange request
 * for the item that the parent has selected, and waits for the task's callback. It then shows a
 * notification that moves on through completePurchaseStateLink once it is closed. The parent
 * supplies the item list, the selected index, the currency item id and the loading icon. Leaving
 * the state calls Dispose, which stops the coroutine.
 */
using System.Collections;
using Arbor;
using Magic;
using UnityEngine;


[AddBehaviourMenu ("Magic/ItemShop/ItemShopPurchaseState")]
public class ItemShopPurchaseState : GenericMagicStateBehaviour<ItemShopState>, System.IDisposable
{
    [SerializeField]
    public StateLink completePurchaseStateLink;
    /// <summary>
    /// Null when no request coroutine is held; Dispose uses it to stop an unfinished request.
    /// </summary>
    private Coroutine _handleCoroutineRequestPurchase;

    public override void OnStateBegin()
    {
        base.OnStateBegin();

        _handleCoroutineRequestPurchase = StartCoroutine(RequestPurchase());

    }

    public override void OnStateEnd()
    {
        base.OnStateEnd();
        Dispose();
    }

    public void Dispose()
    {
        if (null != _handleCoroutineRequestPurchase)
        {
            StopCoroutine(_handleCoroutineRequestPurchase);
            // Clearing the handle makes a second Dispose call do nothing.
            _handleCoroutineRequestPurchase = null;
        }
    }


    IEnumerator RequestPurchase()
    {
        parent.ShowLoadingIcon();

        //アイテムショッピングのAPIを叩いてアイテム交換をする
        var req = new ItemShopExchangeRequest();
        req.masterItemShopId = parent.itemDataList[parent.selectedItemIndex].masterItemShopId;

        // Set by the task's callback; the loop below checks it once per frame and has no timeout.
        var is_end = false;
        ConnectionTaskRunner.Run(new ItemShopExchangeTask(req, () =>
        {
            is_end = true;
        }));
        while (is_end == false)
        {
            yield return null;
        }

        parent.HideLoadingIcon();


        //交換完了しました。OK押して次の画面に行ってもらいましょう。
        var param = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.ItemShop.param.Find(x =>
            x.masterItemShopId == parent.itemDataList[parent.selectedItemIndex].masterItemShopId);

        // The text says "purchased" when the item's currency is the parent's masterItemId, and
        // "exchanged" for any other currency.
        var msg = string.Format("{0}\nを購入しました。", param.itemtext);

        if (param.currencyItemId != parent.masterItemId)
        {
            msg = string.Format("{0}\nを交換しました。", param.itemtext);
        }

        MagicViewManager.Instance.dialogManager.ShowNotification("確認", msg, () =>
        {
            // The transition happens only from the dialog callback, so the state stays here until
            // the notification is dismissed.
            Transition(completePurchaseStateLink);
        }, UIDialogClose.Se.None);
        yield return null;

    }

}
