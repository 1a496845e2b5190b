/*
 * On entering the state, a coroutine shows the loading icon and starts the parent's product and
 * balance update. It waits each frame until the parent reports the data as loaded, then re-enables
 * events, hides the icon and transitions through nextStateLink. If the update fails, it calls back
 * the parent's MoveBack.
 */
using System.Collections;
using Arbor;
using UnityEngine;

[AddBehaviourMenu ("Magic/ItemShop/ItemShopReloadShopState")]
public class ItemShopReloadShopState :GenericMagicStateBehaviour<ItemShopState>
{
    [SerializeField]
    public StateLink nextStateLink;



    public override void OnStateBegin()
    {
        //ショップの情報の更新をする
        StartCoroutine(Initialize());
        base.OnStateBegin();
    }


    public override void OnStateEnd()
    {
        base.OnStateEnd();
    }

    IEnumerator Initialize()
    {
        var onFailed = new System.Action(() =>
        {
            if (parent != null)
            {
                parent.MoveBack();
            }
        });

        parent.ShowLoadingIcon();

        //商品情報の更新と所持コインの確認
        StartCoroutine(parent.UpdateProductAndBalance(onFailed));

        // This has no timeout, so if the data never loads, the loop keeps yielding.
        while (parent.isDataLoaded() == false)
        {
            yield return null;
        }

        if (parent != null)
        {
            //有効に戻す
            parent.setIsEventEnable(true);
            parent.HideLoadingIcon();
            Transition(nextStateLink);
        }
    }


}
