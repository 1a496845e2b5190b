/*
 * Battle loading screen view. Initialize sets the background asset and its loaded callback, the
 * info text and one of three preset icon heights. StartAnimation shows the particles.
 */
using System;
using MagicUI;
using NGUIComponents;
using UnityEngine;

public class UILoadingBattle : UIClassBase
{
    public enum IconPos
    {
        Top,
        Middle,
        Bottom,
    }

    [SerializeField]
    public MagicUIImg baseImage; // 背景はパラメータで設定されたイベントアセット
    [SerializeField]
    public XIUIVisible particles; // パーティクル
    [SerializeField]
    public XIUIText textInfo; // テキスト
    [SerializeField]
    public GameObject icon;


    private Action actOnLoaded;


    /// <summary>
    /// Loading画面のパーティクルアニメーションの開始
    /// </summary>
    public void StartAnimation()
    {
        particles.IsVisible = true;
    }

    public void Initialize(IconPos iconPos, int assetId, string textInfo, Action actOnLoaded)
    {
        // The loaded callback is attached to the image before its asset id is set.
        baseImage.onLoaded = actOnLoaded;
        baseImage.assetId = assetId;
        this.textInfo.Text = textInfo;
        // X stays at 198. Top, Middle and Bottom put the icon at y 236, -26 and -288, each 262
        // apart. Any other value leaves the icon where it is.
        switch (iconPos)
        {
            case IconPos.Top:
                icon.transform.localPosition = new Vector3(198f, 236f, 0f);
                break;
            case IconPos.Middle:
                icon.transform.localPosition = new Vector3(198f, -26f, 0f);
                break;
            case IconPos.Bottom:
                icon.transform.localPosition = new Vector3(198f, -288f, 0f);
                break;
        }
    }

}
