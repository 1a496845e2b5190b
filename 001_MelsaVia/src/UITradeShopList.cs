/*
 * Builds a scrollable list of trade-shop banners from a data list and passes button presses back
 * to the caller through callbacks. Initialize stores the callbacks, then SetTradeShopDataList
 * destroys the previous banners and clones the template once per entry under the grid. It then
 * lays the grid out and resets the scroll view one frame later. Hide starts two fade-out tweens
 * and arms the hide callback, which OnContainsEnd runs. OnContainsEnd does nothing until Hide has
 * been called.
 */
using UnityEngine;
using System.Collections;
using MagicUIGroup;
using System.Collections.Generic;

/// <summary>
/// 交換所リスト画面
/// </summary>
public class UITradeShopList : NGUIComponents.UIClassBase
{
    #region inspector
    /// <summary>
    /// エリアのフェードアウト演出を行うアニメーション
    /// </summary>
    [SerializeField]
    public NGUIComponents.XIUITweenAnimator endAnimationArea;

    /// <summary>
    /// エリアの中身のフェードアウト演出を行うアニメーション
    /// </summary>
    [SerializeField]
    public NGUIComponents.XIUITweenAnimator endAnimationContainer;

    /// <summary>
    /// 交換所リスト群
    /// </summary>
    [SerializeField]
    public MagicUIGroup.MagicUIGroupTradeShopList tradeShopListContainer;

    /// <summary>
    /// 交換所のテンプレート
    /// </summary>
    [SerializeField]
    public MagicUIGroup.MagicUIGroupTradeShop tradeShopTemplete;

    /// <summary>
    /// タッチ無効化パネル
    /// </summary>
    [SerializeField]
    public NGUIComponents.XIUIVisible touchDisablePanel;
    #endregion

    #region serialize
    /// <summary>
    /// グリッド
    /// </summary>
    [SerializeField]
    private UIGrid gridTradeShopData;

    /// <summary>
    /// スクロールビュー
    /// </summary>
    [SerializeField]
    private UIScrollView scrollViewTradeShopData;
    #endregion

    #region private
    /// <summary>
    /// 交換所バナーが押下された際に呼び出される処理
    /// First_Argument  : listId
    /// Second_Argument : groupId
    /// </summary>
    private System.Action<int, int> actOnBtnBanner;

    /// <summary>
    /// 「閉じる」ボタンが押下された際に呼び出される処理
    /// </summary>
    private System.Action actOnBtnReturn;

    /// <summary>
    /// ダイアログを隠し切った際に呼び出される処理
    /// </summary>
    private System.Action actOnHide;

    /// <summary>
    /// 中身を隠し切った際に呼び出される処理
    /// </summary>
    private System.Action actContaintsEnd;
    #endregion

    #region public
    /// <summary>
    /// 交換所に関するデータ
    /// </summary>
    [System.Serializable]
    public class TradeShopData
    {
        /// <summary>
        /// リストID
        /// </summary>
        public int listId = 0;

        /// <summary>
        /// グループID
        /// </summary>
        public int groupId = 0;

        /// <summary>
        /// バナーID
        /// </summary>
        public int bannerId = 0;

        /// <summary>
        /// 残り時間(数値表示用)
        /// </summary>
        public int limitTimeNum = 0;

        /// <summary>
        /// 残り時間表示の単位
        /// </summary>
        public string limitTimeUnit;

        /// <summary>
        /// クロック表示の有無
        /// </summary>
        public bool useLimitTime;

        /// <summary>
        /// 表示順
        /// </summary>
        public int sort = 0;
    }
    #endregion

    #region method

    #region initialize
    /// <summary>
    /// 初期化メソッド
    /// </summary>
    /// <param name="tradeShopDataList">表示する交換所情報</param>
    /// <param name="actOnBtnBanner">交換所バナーが押下された際に呼び出される処理</param>
    /// <param name="actOnBtnReturn">「閉じる」ボタンが押下された際に呼び出される処理</param>
    /// <param name="actOnHide">ダイアログを隠し切った際に呼び出される処理</param>
    public void Initialize(List<TradeShopData> tradeShopDataList, System.Action<int, int> actOnBtnBanner, System.Action actOnBtnReturn, System.Action actOnHide)
    {
        // The callbacks may be null; each handler checks for null before invoking, so a missing
        // callback makes that press do nothing.
        this.actOnBtnBanner = actOnBtnBanner;
        this.actOnBtnReturn = actOnBtnReturn;
        this.actOnHide = actOnHide;

        SetTradeShopDataList(tradeShopDataList);
    }

    /// <summary>
    /// 交換所リストの設定
    /// </summary>
    /// <param name="tradeShopDataList">交換所情報</param>
    private void SetTradeShopDataList(List<TradeShopData> tradeShopDataList)
    {
        // A null list leaves the current banners in place, while an empty list clears them all and
        // adds none.
        if (tradeShopDataList == null) { return; }

        int numTradeShopList = tradeShopListContainer.tradeShopList.Count;
        for (int i = 0; i < numTradeShopList; i++)
        {
            // Unity's Destroy is deferred to the end of the frame, so detaching first keeps the
            // old banners out of the grid when Reposition runs below.
            tradeShopListContainer.tradeShopList[i].gameObject.transform.parent = null;
            Destroy(tradeShopListContainer.tradeShopList[i].gameObject);
        }
        // Emptying the container list keeps it holding only the banners created in this call.
        tradeShopListContainer.tradeShopList.Clear();

        gridTradeShopData.Reposition();

        // バナーのセット
        for (int i = 0; i < tradeShopDataList.Count; i++)
        {
            // The clone copies the template's active state, so the SetActive(true) below makes the
            // banner visible even when the template is kept inactive.
            MagicUIGroupTradeShop _tradeShop = Instantiate(tradeShopTemplete);
            GameObject _tradeShopGObj = _tradeShop.gameObject;
            // SetParent keeps the world transform, so the scale and position are reset right after
            // to place the clone at the grid origin at unit size before Reposition lays it out.
            _tradeShopGObj.transform.SetParent(gridTradeShopData.transform);
            _tradeShopGObj.transform.localScale = Vector3.one;
            _tradeShopGObj.transform.localPosition = Vector3.zero;
            _tradeShopGObj.SetActive(true);
            // For example, a listId of 12 gives the object name "TradeShop_12".
            _tradeShopGObj.name = "TradeShop_" + tradeShopDataList[i].listId;

            _tradeShop.banner.assetId = tradeShopDataList[i].bannerId;

            // When useLimitTime is false, the number and unit are not written, so the hidden limit
            // display keeps the template's values.
            _tradeShop.limit.gameObject.SetActive(tradeShopDataList[i].useLimitTime);
            if (tradeShopDataList[i].useLimitTime)
            {
                _tradeShop.limitTimeNum.Num = tradeShopDataList[i].limitTimeNum;
                _tradeShop.limitTimeUnit.Text = tradeShopDataList[i].limitTimeUnit;
                // Centering runs after both the number and the unit are set, so it works on the
                // final contents.
                _tradeShop.limit.Centering();
            }

            // These ids are read back from the pressed banner in OnBtnBanner and passed to
            // actOnBtnBanner.
            _tradeShop.listId = tradeShopDataList[i].listId;
            _tradeShop.groupId = tradeShopDataList[i].groupId;

            tradeShopListContainer.tradeShopList.Add(_tradeShop);
        }

        gridTradeShopData.Reposition();

        // The coroutine is started by name, so its string must match the method name
        // ResetScrollView.
        StartCoroutine("ResetScrollView");
    }

    /// <summary>
    /// スクロールビューをリセットする
    /// </summary>
    private IEnumerator ResetScrollView()
    {
        // The reset waits one frame so it runs after the new banners and the grid layout are in
        // place.
        yield return null;

        scrollViewTradeShopData.ResetPosition();
    }
    #endregion

    #region common
    /// <summary>
    /// このダイアログを閉じる。
    /// </summary>
    public void Hide()
    {
        // Only Hide arms the callback, so OnContainsEnd before any Hide call does nothing; calling
        // Hide again re-enables the same tweens.
        actContaintsEnd = actOnHide;

        EndAnimation();
    }

    /// <summary>
    /// タッチ領域を設定
    /// </summary>
    public void SetTouchDisabled()
    {

    }

    /// <summary>
    /// 交換所バナーが押下された
    /// </summary>
    /// <param name="tradeShopData">押下された交換所のデータ</param>
    public void OnBtnBanner(MagicUIGroupTradeShop tradeShopData)
    {
        // The banner passes itself in, and its stored ids go to the callback.
        if (actOnBtnBanner != null)
        {
            actOnBtnBanner(tradeShopData.listId, tradeShopData.groupId);
        }
    }

    /// <summary>
    /// 「閉じる」ボタンが押下された
    /// </summary>
    public void OnBtnReturn()
    {
        if (actOnBtnReturn != null)
        {
            actOnBtnReturn();
        }
    }
    #endregion

    #region animation
    /// <summary>
    /// フェードアウトするアニメーションを開始する
    /// </summary>
    private void EndAnimation()
    {
        // Both tweens are enabled in the same call, so the area and its contents fade together.
        endAnimationArea.enabled = true;

        endAnimationContainer.enabled = true;
    }

    /// <summary>
    /// 中身を隠し切った際に呼ばれる
    /// </summary>
    public void OnContainsEnd()
    {
        // actContaintsEnd stays null until Hide has run.
        if (actContaintsEnd != null)
        {
            actContaintsEnd();
        }
    }
    #endregion

    #endregion
}
