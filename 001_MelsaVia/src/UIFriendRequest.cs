/*
 * Shows a friend-request dialog. Initialize copies FriendData into the character card and text
 * widgets, stores two callbacks and starts the opening tweens. A panel blocks touch while any
 * tween runs, and OnDialogTweenInFinished lifts it. A Yes or No tap records the choice and starts
 * the closing tweens, and OnDialogTweenOutFinished then calls the matching callback. Nothing in
 * this class calls the two tween-finished methods.
 */
using System;
using MagicUIGroup;
using UnityEngine;

public class UIFriendRequest : NGUIComponents.UIClassBase
{
    [SerializeField]
    public NGUIComponents.XIUITweenAnimator startAnimationAreaBack;
    [SerializeField]
    public NGUIComponents.XIUITweenAnimator endAnimationAreaBack;
    [SerializeField]
    public NGUIComponents.XIUITweenAnimator startAnimationContainer;
    [SerializeField]
    public NGUIComponents.XIUITweenAnimator endAnimationContainer;
    [SerializeField]
    public MagicUIGroupBattleSelectPartyChara chara;
    [SerializeField]
    public NGUIComponents.XIUIText textPlayerName;
    [SerializeField]
    public NGUIComponents.XIUIFrame frameFollowType;
    [SerializeField]
    public NGUIComponents.XIUIText textRank;
    [SerializeField]
    public NGUIComponents.XIUIText textComment;
    [SerializeField]
    public NGUIComponents.XIUIText textLoginTime;

    [SerializeField]
    private UIPanel dialog;
    [SerializeField]
    private UIWidget areaBack;
    [SerializeField]
    private GameObject touchDisablePanel;

    Action onTapBtnNo;
    Action onTapBtnYes;

    /// <summary>
    /// Carries the choice across the closing animation: it is set just before Hide and read only
    /// after the tween ends. Defaults to false.
    /// </summary>
    bool isBtnYesTapped;

    [Serializable]
    public sealed class FriendData
    {
        public string name;
        public string textLoginTime;
        [Range(1, 3)] public int followType;
        public int charaId;
        [Range(1, 5)] public int imgMdRareId;
        [Range(0, 4)] public int imgMdAttId;
        [Range(1, 3)] public int imgMdType2Id;
        public int numLv;
        public int numRank;
        public string textComment;
    }

    void Awake()
    {
        // アニメーション開始前の見えない状態に合わせて初期値を設定しておく
        dialog.alpha = startAnimationContainer.AlphaAnimator.from;
        dialog.transform.localScale = startAnimationContainer.ScaleAnimator.from;
        areaBack.alpha = startAnimationAreaBack.AlphaAnimator.from;
    }

    /// <summary>
    /// Either callback may be null, in which case that choice does nothing. Calls Show itself.
    /// </summary>
    public void Initialize(FriendData data, Action onTapBtnNo, Action onTapBtnYes)
    {
        chara.charaThumb.assetId = data.charaId;
        chara.levelText.Num = data.numLv;
        chara.imgMdRare.assetId = data.imgMdRareId;
        chara.imgMdAtt.assetId = data.imgMdAttId;
        chara.imgMdType2.assetId = data.imgMdType2Id;
        textPlayerName.Text = data.name;
        textLoginTime.Text = data.textLoginTime;
        frameFollowType.Num = data.followType;
        textRank.Num = data.numRank;
        textComment.Text = data.textComment;

        this.onTapBtnNo = onTapBtnNo;
        this.onTapBtnYes = onTapBtnYes;

        Show();
    }


    public void SetTouchDisable()
    {
        touchDisablePanel.SetActive(true);
    }

    public void SetTouchAble()
    {
        touchDisablePanel.SetActive(false);
    }

    /// <summary>
    /// いいえボタンが押された時の処理
    /// </summary>
    public void OnTapBtnNo()
    {
        // Must be set before Hide, because the callback is chosen later from this flag, not from
        // which method ran.
        isBtnYesTapped = false;
        Hide();
    }

    /// <summary>
    /// はいボタンが押された時の処理
    /// </summary>
    public void OnTapBtnYes()
    {
        isBtnYesTapped = true;
        Hide();
    }

    public void Show()
    {
        // Buttons stay untappable until OnDialogTweenInFinished lifts the block.
        SetTouchDisable();
        startAnimationAreaBack.enabled = true;
        startAnimationContainer.enabled = true;
    }

    public void OnDialogTweenInFinished()
    {
        SetTouchAble();
    }

    private void Hide()
    {
        // The block is left on after closing. In this class only OnDialogTweenInFinished removes
        // it.
        SetTouchDisable();
        endAnimationAreaBack.enabled = true;
        endAnimationContainer.enabled = true;
    }

    public void OnDialogTweenOutFinished()
    {
        // If Yes was tapped but onTapBtnYes is null, nothing runs: the else branch needs the flag
        // to be false, so it never falls back to No.
        if (isBtnYesTapped && onTapBtnYes != null)
        {
            onTapBtnYes();
        }
        else if (!isBtnYesTapped && onTapBtnNo != null)
        {
            onTapBtnNo();
        }
    }
}
