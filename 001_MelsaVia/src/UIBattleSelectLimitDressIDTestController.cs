/*
 * Opens the dialog on Start using values set in the inspector. It passes a handler that only logs
 * a message when the dialog's closing tween finishes.
 */
using UnityEngine;

public class UIBattleSelectLimitDressIDTestController : UITestControllerBase
{
    [SerializeField]
    private UIBattleSelectLimitDressID view;

    [SerializeField]
    private bool isFree;

    [SerializeField]
    private int infoIndex;

    [SerializeField]
    private UIBattleSelectLimitDressID.DressData[] datas0;

    private void Start()
    {
        view.Initialize(datas0, isFree, infoIndex, OnTapBtnBack);
    }

    private void OnTapBtnBack()
    {
        Debug.Log("もどるボタンが押されました");
    }
}
