/*
 * Drives the trade-shop list view in a test scene. On Start it passes an inspector-set data list
 * and three logging handlers to the view. A banner press or a close press logs and then hides the
 * view, and the hide-complete handler only logs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 交換所リスト画面のテストを操作するコントローラ
/// </summary>
public class UITradeShopListTestController : UITestControllerBase
{
    #region inspector
    /// <summary>
    /// 交換所リスト画面
    /// </summary>
    [SerializeField]
    private UITradeShopList view = null;
    #endregion

    #region serialize
    /// <summary>
    /// 交換所データリスト
    /// </summary>
    [SerializeField]
    private List<UITradeShopList.TradeShopData> tradeShopDataList = null;
    #endregion

    #region method
    /// <summary>
    /// Unityが提供する、起動時に処理を走らせるメソッド
    /// </summary>
    private void Start()
    {
        // A null data list makes the view keep whatever banners it already has.
        view.Initialize(tradeShopDataList, TestOnBtnBanner, TestOnBtnReturn, TestOnHide);
    }

    /// <summary>
    /// 交換所バナーが押下された際に呼ばれる（サンプル）
    /// </summary>
    /// <param name="listId">押下された交換所のリストID</param>
    /// <param name="groupId">押下された交換所のグループID</param>
    private void TestOnBtnBanner(int listId, int groupId)
    {
        Debug.Log("TradeShopDataの(ShopId = " + listId + ", GroupId = " + groupId + ")が押下されました。");
        // Hide only starts the fade; TestOnHide runs later, when the view's OnContainsEnd is
        // invoked.
        view.Hide();
    }
    
    /// <summary>
    /// 「閉じる」ボタンが押下された際に呼ばれる（サンプル）
    /// </summary>
    private void TestOnBtnReturn()
    {
        Debug.Log("「閉じる」ボタンが押下されました");
        view.Hide();
    }

    /// <summary>
    /// ダイアログを隠し切った際に呼ばれる（サンプル）
    /// </summary>
    private void TestOnHide()
    {
        Debug.Log("ダイアログを隠しました");
    }
    #endregion
}
