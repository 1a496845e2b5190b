/*
 * Shows a battle dialog that lists items from an ItemData array and lets the player toggle a check
 * mark on each item and an auto-use check box. Initialize clones the hidden template into the grid
 * once per entry, then Show starts the intro tweens with touch blocked, and OnTweenInFinished
 * unblocks it. OnTapBtnOk only calls Hide. The OK callback runs later, from OnTweenOutFinished,
 * after the fade-out ends. Tap handlers report each new state through the callbacks that
 * Initialize stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>バトル戦闘選択　使用する対魔文字 View</summary>
public class UIBattleSelectUseBattleItem : NGUIComponents.UIClassBase
{
    public NGUIComponents.XIUITweenAnimator animationAreaBack = null;
    [SerializeField]
    public NGUIComponents.XIUITweenAnimator animationContainer = null;
    [SerializeField]
    public MagicUIGroup.MagicUIGroupBattleSelectUseBattleItem itemTemplete = null;

    [SerializeField]
    private UIWidget areaBack = null;
    [SerializeField]
    private UIWidget dialog = null;
    [SerializeField]
    private GameObject touchDisablePanel = null;
    [SerializeField]
    private UIGrid grid = null;
    [SerializeField]
    private UIWidget checkBoxIcon = null;   // 自動でアイテム使用 チェックボックス check

    // 使用する対魔文字用データ情報
    [Serializable]
    public sealed class ItemData
    {
        public int itemAssetId;
        public int itemNum;
        public string itemName;
        public int itemPrice;
        public int itemStatus;
        public bool isSelect;
    };

    /// <summary>
    /// Callbacks are set at the end of Initialize and stay null until then. Each call site checks
    /// for null first.
    /// </summary>
    private Action actTapBtnOk;
    private Action<int> actTapCheckBox;

    private Action<int, bool> actTapItem;       // タップした itemIndex と選択状態

    /// <summary>
    /// Holds the grid position of the last accepted item tap. If a tapped object is not found among
    /// the grid children, the earlier value is reported again.
    /// </summary>
    private int itemIndex;
    private bool isCheckBox;

    private void Awake()
    {
        // 製作者側でprefab作成中に色を付けるためでのみ使用。まちがって本番で動いたら色がつかないように一行で強制変更
        this.areaBack.alpha = this.animationAreaBack.AlphaAnimator.from;
        this.dialog.alpha = this.animationContainer.AlphaAnimator.from;
        this.dialog.transform.localScale = this.animationContainer.ScaleAnimator.from;

        // Batle Icon Template は消す
        this.itemTemplete.gameObject.SetActive(false);
    }

    public void Initialize(ItemData[] datas, bool isCheckBox, System.Action a_onTapBtnOk, System.Action<int> a_onTapCheckBox, System.Action<int, bool> a_onTapItem)
    {
        this.isCheckBox = isCheckBox;

        // Item setting
        for (int i = 0; i < datas.Length; ++i)
        {
            ItemData tempData = datas[i];

            // Each clone comes from the template, which Awake deactivated, so the clone has to be
            // activated here.
            var obj = Instantiate(itemTemplete);
            obj.gameObject.SetActive(true);

            obj.transform.SetParent(this.grid.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            obj.imgItemIcon.assetId = tempData.itemAssetId;
            obj.textItemNum.Num = tempData.itemNum;
            obj.textItemName.Text = tempData.itemName;
            obj.textItemPrice.Num = tempData.itemPrice;
            obj.itemStatus = tempData.itemStatus;

            // 対魔文字所持数が0以下の場合は選択不可
            if (tempData.itemNum <= 0)
            {
                SetItemGray(obj);
                // An item with no stock is forced to status 0, so its check mark stays hidden even
                // if the data says 1. For example, itemNum 0 with itemStatus 1 ends up grey,
                // unchecked and unselectable.
                obj.itemStatus = 0;
                obj.isSelect = false;
            }
            else
            {
                obj.isSelect = true;
            }

            // Status 1 means the item starts checked.
            if (obj.itemStatus == 1)
            {
                obj.spriteItemCheck.gameObject.SetActive(true);
            }
        }

        // Lays out the grid only once, after all clones have been parented to it.
        this.grid.Reposition();

        this.Show();

        if (this.isCheckBox && this.checkBoxIcon != null)
        {
            this.checkBoxIcon.gameObject.SetActive(true);
        }

        this.actTapBtnOk = a_onTapBtnOk;
        this.actTapCheckBox = a_onTapCheckBox;
        this.actTapItem = a_onTapItem;

    }

    private void SetItemGray(MagicUIGroup.MagicUIGroupBattleSelectUseBattleItem item)
    {
        // Tints every UIWidget under the item grey, including any on the item's own object.
        UIWidget[] widgets = item.GetComponentsInChildren<UIWidget>();

        if (widgets != null)
        {
            foreach (UIWidget widget in widgets)
            {
                if (widget == null)
                {
                    continue;
                }
                widget.color = Color.gray;
            }
        }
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
        this.SetTouchDisable();

        // Enabling the animators starts the intro tweens.
        this.animationAreaBack.enabled = true;
        this.animationContainer.enabled = true;
    }

    public void Hide()
    {
        this.SetTouchDisable();

        this.animationAreaBack.AlphaAnimator.PlayReverse();

        // Hooks the alpha tween's finish so that the OK callback fires only after the dialog has
        // faded out.
        this.animationContainer.AlphaAnimator.SetOnFinished(this.OnTweenOutFinished);
        this.animationContainer.AlphaAnimator.PlayReverse();
        this.animationContainer.ScaleAnimator.PlayReverse();
    }

    public void OnTweenInFinished()
    {
        SetTouchAble();
    }

    public void OnTweenOutFinished()
    {
        if (this.actTapBtnOk != null)
        {
            this.actTapBtnOk();
        }
    }

    public void OnTapBtnOk()
    {
        this.Hide();
    }

    /// <summary>
    /// CheckBox をタップした時
    /// </summary>
    /// <param name="go"></param>
    public void OnTapCheckBox(GameObject go)
    {
        if (this.checkBoxIcon != null)
        {
            // Reads visibility before toggling, so the reported state is the new one. A visible
            // icon becomes hidden and reports 0, and a hidden icon reports 1.
            bool checkBoxEnabled = this.checkBoxIcon.isActiveAndEnabled;

            this.checkBoxIcon.gameObject.SetActive(!checkBoxEnabled);

            int checkBoxState = 0;

            if (checkBoxEnabled)
            {
                checkBoxState = 0;
            }
            else
            {
                checkBoxState = 1;
            }

            if (this.actTapCheckBox != null)
            {
                this.actTapCheckBox(checkBoxState);
            }
        }
    }

    /// <summary>
    /// Item をタップした時
    /// </summary>
    /// <param name="go"></param>
    public void OnTapItem(GameObject go, UISprite check)
    {
        if (this.grid != null)
        {
            // The index sent to the callback is the tapped object's position in this child list.
            List<Transform> childlist = this.grid.GetChildList();

            for (int i = 0; i < childlist.Count; i++)
            {
                if (childlist[i] != null && childlist[i].gameObject == go)
                {
                    MagicUIGroup.MagicUIGroupBattleSelectUseBattleItem item = go.GetComponent<MagicUIGroup.MagicUIGroupBattleSelectUseBattleItem>();
                    // Items marked unselectable in Initialize end the tap here. Their check mark
                    // is not toggled and no callback runs.
                    if (item != null && !item.isSelect)
                    {
                        return;
                    }
                    this.itemIndex = i;
                    break;
                }
            }
        }

        if (check != null)
        {
            bool itemEnabled = check.isActiveAndEnabled;

            // Flips the check mark.
            check.gameObject.SetActive(!itemEnabled);
        }

        if (this.actTapItem != null)
        {
            // Sends the check mark's visibility after the flip, or false when there is no check
            // sprite.
            this.actTapItem(itemIndex, check != null && check.isActiveAndEnabled);
        }
    }

}
