/*
 * Test harness that initializes the view on Start from inspector-set icon position, asset id and
 * text. Once the background asset has loaded, it logs a message and starts the particle animation.
 */
using UnityEngine;
using LANVETIALib;

/// <summary>
/// WindowController
/// </summary>
public class UILoadingBattleTestController : UITestControllerBase
{
    [SerializeField]
    private UILoadingBattle view;

    [SerializeField]
    private UILoadingBattle.IconPos iconPos;

    [SerializeField]
    private int assetId;

    [SerializeField]
    [Multiline]
    private string textInfo;

    void Start()
    {
        view.Initialize(iconPos, assetId, textInfo, TestOnLoaded);
    }

    private void TestOnLoaded()
    {
        Debug.Log("背景アセットの読み込みが完了しました");
        view.StartAnimation();
    }
}
