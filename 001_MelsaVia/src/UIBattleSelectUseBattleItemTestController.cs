/*
 * Drives the dialog on its own: Start passes the serialized item data and check-box flag to the
 * view, and each callback just logs what was tapped.
 */
using UnityEngine;

public class UIBattleSelectUseBattleItemTestController : UITestControllerBase
{
    [SerializeField]
    private UIBattleSelectUseBattleItem view = null;

    // Item 01
    [SerializeField]
    private UIBattleSelectUseBattleItem.ItemData[] datas0;

    [SerializeField]
    private bool isCheckBox;

    // Use this for initialization
    void Start()
    {
        // Wires this controller's handlers as the OK, check-box and item callbacks.
        view.Initialize(datas0, isCheckBox, OnTapBtnOk, OnTapCheckBox, OnTapItem);
    }

    void OnTapBtnOk()
    {
        Debug.Log("OKボタンが押されました");
    }

    void OnTapCheckBox(int checkBoxState)
    {
        Debug.Log("CheckBoxが選択されました");

        // The view sends 0 when the box was switched off and 1 when it was switched on.
        if (checkBoxState == 0)
        {
            Debug.Log("OFFになりました");
        }
        else if (checkBoxState == 1)
        {
            Debug.Log("ONになりました");

        }
    }

    void OnTapItem(int index, bool status)
    {
        Debug.Log("Item index = " + index + " が選択されました");

        // status is true when the item's check mark was shown by the tap.
        if (status)
        {
            Debug.Log("Item status = true 選択されました");
        }
        else
        {
            Debug.Log("Item status = false 選択解除されました");
        }
    }
}
