/*
 * Shows a dialog that lists dress entries in a grid, each with an optional second character, plus
 * one info text chosen by index. Awake sets the backdrop and dialog to the opening tweens' first
 * values and hides the template entry. Initialize clones that template once per data item, shows
 * either the free text or one indexed label, lays out the grid, starts the opening tweens, and
 * stores the OK callback. Touch stays blocked while tweens run. Tapping OK only starts the closing
 * tweens, and the callback runs when OnTweenOutFinished is called.
 */
using System;
using UnityEngine;
using MagicUIGroup;

public class UIBattleSelectLimitDressID : NGUIComponents.UIClassBase
{
    [Serializable]
    public sealed class DressData
    {
        public string dressName;
        public bool arousalFlag;
        public int dressAssetId;

        [Range(1f, 5f)]
        public int imgMdRareId;

        [Range(1f, 5f)]
        public int imgMdAttId;

        [Range(1f, 3f)]
        public int imgMdType2Id;

        public int dressAssetId_2;

        [Range(1f, 5f)]
        public int imgMdRareId_2;

        [Range(1f, 5f)]
        public int imgMdAttId_2;

        [Range(1f, 3f)]
        public int imgMdType2Id_2;
    }

    [SerializeField]
    public NGUIComponents.XIUITweenAnimator startAnimationAreaBack;

    [SerializeField]
    public NGUIComponents.XIUITweenAnimator endAnimationAreaBack;

    [SerializeField]
    public NGUIComponents.XIUITweenAnimator startAnimationContainer;

    [SerializeField]
    public NGUIComponents.XIUITweenAnimator endAnimationContainer;

    [SerializeField]
    public NGUIComponents.XIUITweenAnimator startAnimationTween;

    [SerializeField]
    public NGUIComponents.XIUITweenAnimator endAnimationTween;

    [SerializeField]
    public NGUIComponents.XIUIDragScrollView dressDragArea;

    [SerializeField]
    public MagicUIGroupBattleSelectLimitDressID dressPrefab;

    [SerializeField]
    private UIWidget areaBack;

    [SerializeField]
    private UIWidget dialog;

    [SerializeField]
    private GameObject touchDisablePanel;

    [SerializeField]
    private UIGrid grid;

    [SerializeField]
    private UILabel[] info;

    [SerializeField]
    private NGUIComponents.XIUIText freeInfoText;

    [SerializeField]
    private FreeInfo[] freeInfo;

    private Action onTapBtnOk;

    private void Awake()
    {
        // Matching the opening tweens' start values makes the first visible frame line up with the
        // start of the tween that Show enables.
        areaBack.alpha = startAnimationAreaBack.AlphaAnimator.from;
        dialog.alpha = startAnimationContainer.AlphaAnimator.from;
        dialog.transform.localScale = startAnimationContainer.ScaleAnimator.from;
        // The template stays inactive, so only the clones made in Initialize are shown.
        dressPrefab.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each call adds new clones under the grid and never removes earlier ones.
    /// </summary>
    public void Initialize(DressData[] datas, bool isFree, int infoIndex, Action onTapBtnOk)
    {
        for (int i = 0; i < datas.Length; i++)
        {
            DressData data = datas[i];
            MagicUIGroupBattleSelectLimitDressID dress = GameObject.Instantiate<MagicUIGroupBattleSelectLimitDressID>(dressPrefab);
            dress.gameObject.SetActive(true);

            // Local scale and position are reset after parenting; grid.Reposition sets the final
            // placement.
            dress.transform.SetParent(grid.transform);
            dress.transform.localScale = Vector3.one;
            dress.transform.localPosition = Vector3.zero;

            dress.nameText.Text = data.dressName;
            dress.charaThumb.assetId = data.dressAssetId;
            dress.imgMdRare.assetId = data.imgMdRareId;
            dress.imgMdAtt.assetId = data.imgMdAttId;
            dress.imgMdType2.assetId = data.imgMdType2Id;
            // A dressAssetId_2 of 0 means there is no second character, and the whole chara_2
            // group is hidden.
            if (data.dressAssetId_2 != 0)
            {
                dress.charaThumb_2.assetId = data.dressAssetId_2;
                // The second rarity asset id is offset by 100, so imgMdRareId_2 = 3 loads asset
                // 103.
                dress.imgMdRare_2.assetId = data.imgMdRareId_2 + 100;
                dress.imgMdAtt_2.assetId = data.imgMdAttId_2;
                dress.imgMdType2_2.assetId = data.imgMdType2Id_2;
            }
            else
                dress.chara_2.gameObject.SetActive(false);
        }

        if (isFree)
        {
            // The first FreeInfo whose id equals infoIndex wins. If none matches, the text keeps
            // its current value but is still shown.
            foreach (var fi in freeInfo)
            {
                if (fi.id == infoIndex)
                {
                    freeInfoText.Text = fi.text;
                    break;
                }
            }
            freeInfoText.gameObject.SetActive(true);
        }
        else if (infoIndex >= 0 && infoIndex < info.GetLength(0))
            info[infoIndex].gameObject.SetActive(true);

        grid.Reposition();

        Show();

        // The callback is only read in OnTweenOutFinished, so storing it after Show is enough.
        this.onTapBtnOk = onTapBtnOk;
    }

    public void SetTouchDisable()
    {
        touchDisablePanel.SetActive(true);
    }

    public void SetTouchAble()
    {
        touchDisablePanel.SetActive(false);
    }

    public void Show()
    {
        SetTouchDisable();
        startAnimationAreaBack.enabled = true;
        startAnimationContainer.enabled = true;
    }

    public void Hide()
    {
        // Touch stays blocked after closing, because only OnTweenInFinished re-enables it.
        SetTouchDisable();
        endAnimationAreaBack.enabled = true;
        endAnimationContainer.enabled = true;
    }

    public void OnTweenInFinished()
    {
        SetTouchAble();
    }

    public void OnTweenOutFinished()
    {
        // If the callback is null, the closing tween ends with no further action.
        if (onTapBtnOk != null)
            onTapBtnOk();
    }

    public void OnTapBtnOk()
    {
        Hide();
    }

    [Serializable]
    public class FreeInfo
    {
        public int id;
        [Multiline]
        public string text;
    }
}
