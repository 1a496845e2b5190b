/*
 * Event prize screen: Initialize fills the menu tabs and point summary and stores the callbacks,
 * then a SetPrize method builds a scrolling list from templates. Achievement prizes are grouped
 * into rank blocks, and the kill-type prizes form a flat list. Each SetPrize call marks its tab as
 * selected by disabling it, destroys the previous entries and lays new ones out from the top down.
 * Button handlers only forward to the stored callbacks, and the caller decides which SetPrize to
 * call next. The isCalculating flag set in Initialize swaps the rank text for a placeholder and
 * disables the ranking button.
 */
using System.Collections.Generic;
using UnityEngine;
using NGUIComponents;
using MagicUIGroup;

public class UIEv002Prize : UIClassBase {
    /// <summary>
    /// Values index menuTextList, so the Inspector list must follow this order.
    /// </summary>
    public enum MenuSelect {
        Achievement,
        Common,
        Uncommon,
        Rare,
    }

    /// <summary>
    /// Point and PointRank go to textRankMenuPoint at their enum index, and the other three go to a
    /// point container. All values also index pointColorList, pointTextureList and pointTextList.
    /// </summary>
    public enum PointList {
        Point,
        PointRank,
        Common,
        Uncommon,
        Rare,
    }

    [System.Serializable] public class MenuInfo {
        public MenuSelect menuSelect;
    }

    [System.Serializable] public class PointInfo {
        public PointList pointList;
        public int count;
    }

    [System.Serializable] public class PointMenuText {
        public UISprite sprite;
        public UISprite body;
        public XIUIText menu;
        public XIUIText point;
    }

    [System.Serializable] public class PointContainer {
        public GameObject gameObject;
        public List<PointMenuText> textMenuPoint;
    }

    [System.Serializable] public class PrizeInfo {
        public int itemAssetId;
        public int itemNum;
        public string textItemName;
        public string textItemInfo;
        public bool flagGet;
        public bool flagInfo;
        public int objectId;
    }

    [System.Serializable] public class PrizeRank {
        public int rankFirst;
        public int rankLast;
        public List<PrizeInfo> rankInfoList;
    }

    [SerializeField] public XIUITweenAnimator contentsPanel;
    /// <summary>
    /// Vertical step between entries in SetPrizeList.
    /// </summary>
    [SerializeField] private float spanAchievement = 167f;
    /// <summary>
    /// Height added to a rank block for each prize beyond the first.
    /// </summary>
    [SerializeField] private int prizeHeight = 124;
    /// <summary>
    /// Gap left between rank blocks below each block's height.
    /// </summary>
    [SerializeField] private float spanAddRank = 6f;
    [SerializeField] [Multiline] private List<string> menuTextList;
    [SerializeField] private List<string> pointTextList;
    [SerializeField] public List<PointMenuText> textRankMenuPoint;
    [SerializeField] private List<PointContainer> pointContainerList;
    [SerializeField] private Color[] pointColorList;
    [SerializeField] private string[] pointTextureList;
    [SerializeField] public MagicUIGroupEv002PrizeCount countTemplate;
    [SerializeField] public MagicUIGroupEv002PrizeInfo prizeAchievementTemplate;
    [SerializeField] public MagicUIGroupEv002PrizeInfo prizeTemplete;
    [SerializeField] public MagicUIGroupEv002PrizeRank prizeRankTemplate;
    [SerializeField] private UIGrid menuGrid;
    [SerializeField] private List<MagicUIGroupEv002PrizeMenu> mainMenuList;
    [SerializeField] private UIScrollView scrView;
    [SerializeField] private GameObject scrViewContainer;
    /// <summary>
    /// Every instantiated entry is recorded here so ResetList can destroy it before the next list
    /// is built.
    /// </summary>
    [SerializeField] private List<GameObject> scrViewObjList = new List<GameObject>();
    [SerializeField] public XIUIFrameButton btnMenuRanking;
    [SerializeField] public XIUIVisible touchDisablePanel;

    private bool isCalculating;
    private System.Action<MenuSelect> actMenu;
    private System.Action actMenuRanking;
    private System.Action actReturn;
    private System.Action<int> actInfo;

    public void StartAnimation() {
        touchDisablePanel.IsVisible = false;
        contentsPanel.enabled = true;
    }

    // 初期化
    public void Initialize(List<MenuInfo> menuInfoList, List<PointInfo> pointInfoList, System.Action<MenuSelect> actMenu, System.Action actMenuRanking, System.Action actReturn, System.Action<int> actInfo = null, bool isCalculating = false) {
        this.actMenu = actMenu;
        this.actMenuRanking = actMenuRanking;
        this.actReturn = actReturn;
        this.actInfo = actInfo;
        this.isCalculating = isCalculating;

        //メニュー
        if (menuInfoList != null) {
            // mainMenuList must have at least as many entries as menuInfoList. Menu objects past
            // that count are not touched here.
            for (int i = 0; i < menuInfoList.Count; i++) {
                mainMenuList[i].gameObject.SetActive(true);
                mainMenuList[i].menuSelect = menuInfoList[i].menuSelect;
                mainMenuList[i].frameButton.IsEnabled = false;
                mainMenuList[i].textMenuPressed.Text = menuTextList[(int)menuInfoList[i].menuSelect];
                // Both labels get the same text, and the button ends up enabled.
                mainMenuList[i].frameButton.IsEnabled = true;
                mainMenuList[i].textMenuNormal.Text = menuTextList[(int)menuInfoList[i].menuSelect];
            }
            // Re-lays out the tab grid after the menu objects are activated.
            menuGrid.Reposition();
        }

        //pt
        if (pointContainerList != null) {
            List<PointInfo> pointList = new List<PointInfo>();
            // Ends as the count of Common/Uncommon/Rare entries minus one, which picks the
            // container to show. For example, two such entries select container 1, and none leaves
            // -1, so every container stays hidden.
            int containerCount = -1;
            if (pointInfoList != null) {
                foreach (PointInfo data in pointInfoList) {
                    switch (data.pointList) {
                        case PointList.Common:
                        case PointList.Uncommon:
                        case PointList.Rare:
                            containerCount++;
                            pointList.Add(data);
                            break;
                        default:
                            // textRankMenuPoint must have an entry at the enum index, which is 0
                            // for Point and 1 for PointRank.
                            if (textRankMenuPoint != null && textRankMenuPoint[(int)data.pointList] != null) {
                                int index = (int)data.pointList;
                                if (textRankMenuPoint[(int)data.pointList].sprite != null) {
                                    textRankMenuPoint[(int)data.pointList].sprite.color = pointColorList[index];
                                    // body is written only when sprite is set.
                                    textRankMenuPoint[(int)data.pointList].body.spriteName = pointTextureList[index];
                                }
                                if (textRankMenuPoint[(int)data.pointList].menu != null) {
                                    textRankMenuPoint[(int)data.pointList].menu.Text = pointTextList[(int)data.pointList];
                                }
                                if (textRankMenuPoint[(int)data.pointList].point != null) {
                                    setCountText(textRankMenuPoint[(int)data.pointList].point, data);
                                }
                            }
                            break;
                    }
                }
            }
            // Each container is hidden first, and only the one at containerCount is shown again.
            for (int i = 0; i < pointContainerList.Count; i++) {
                if (pointContainerList[i] != null) {
                    pointContainerList[i].gameObject.SetActive(false);
                    if (containerCount == i) {
                        pointContainerList[i].gameObject.SetActive(true);
                        // Slot j shows pointList[j], the j-th kill-type entry in input order. The
                        // container must not have more slots than pointList has entries.
                        for (int j = 0; j < pointContainerList[i].textMenuPoint.Count; j++) {
                            if (pointContainerList[i].textMenuPoint[j] != null) {
                                if (pointContainerList[i].textMenuPoint[j].sprite != null) {
                                    pointContainerList[i].textMenuPoint[j].sprite.color = pointColorList[(int)pointList[j].pointList];
                                    pointContainerList[i].textMenuPoint[j].body.spriteName = pointTextureList[(int)pointList[j].pointList];
                                    pointContainerList[i].textMenuPoint[j].sprite.type = UIBasicSprite.Type.Sliced;
                                }
                                if (pointContainerList[i].textMenuPoint[j].menu != null) {
                                    pointContainerList[i].textMenuPoint[j].menu.Text = pointTextList[(int)pointList[j].pointList];
                                }
                                if (pointContainerList[i].textMenuPoint[j].point != null) {
                                    setCountText(pointContainerList[i].textMenuPoint[j].point, pointList[j]);
                                }
                            }
                        }
                    }
                }
            }
        }
        // The ranking button stays disabled while results are being calculated.
        btnMenuRanking.IsEnabled = !isCalculating;
    }

    // ポイントカウント入力
    private void setCountText(XIUIText textCount, PointInfo data) {
        // A zero Point shows "-- pt", and 1500 shows "1500 pt". A zero rank shows "-- 位", and
        // isCalculating replaces any rank with "集計中". Other types show the bare number.
        switch (data.pointList) {
            case PointList.Point:
                if (data.count == 0) {
                    textCount.Text = "-- pt";
                } else {
                    textCount.Text = data.count + " pt";
                }
                break;

            case PointList.PointRank:
                if (isCalculating) {
                    textCount.Text = "集計中";
                } else {
                    if (data.count == 0) {
                        textCount.Text = "-- 位";
                    } else {
                        textCount.Text = data.count + " 位";
                    }
                }
                break;

            default:
                textCount.Text = data.count.ToString();
                break;
        }
    }

    // 活躍報酬の表示
    public void SetPrizeAchievement(List<PrizeRank> list) {
        // Uses the rank-block layout; the three methods below use the flat list.
        SetMenu(MenuSelect.Achievement);
        SetPrizeRank(list);
    }

    // 大型ノイズ撃破報酬の表示
    public void SetPrizeCommon(List<PrizeInfo> list) {
        SetMenu(MenuSelect.Common);
        SetPrizeList(list);
    }

    // 大型強ノイズ撃破報酬の表示
    public void SetPrizeUncommon(List<PrizeInfo> list) {
        SetMenu(MenuSelect.Uncommon);
        SetPrizeList(list);
    }

    // レアノイズ撃破報酬の表示
    public void SetPrizeRare(List<PrizeInfo> list) {
        SetMenu(MenuSelect.Rare);
        SetPrizeList(list);
    }

    // メニュー選択状態
    private void SetMenu(MenuSelect menuSelect) {
        for (int i = 0; i < mainMenuList.Count; i++) {
            // Tabs are matched by menuSelect, not by index. The selected tab is disabled and all
            // others are enabled, which also re-enables the tab OnBtnMenu disabled earlier.
            mainMenuList[i].frameButton.IsEnabled = (mainMenuList[i].menuSelect != menuSelect);
        }
    }

    // 報酬情報
    private void SetPrizeInfo(PrizeInfo dat, MagicUIGroupEv002PrizeInfo obj) {
        obj.icon.assetId = dat.itemAssetId;
        obj.textNum.Num = dat.itemNum;
        obj.textTitle.Text = dat.textItemName;
        obj.textInfo.Text = dat.textItemInfo;
        // stamp and btnInfo may be absent on a template. objectId is stored only when btnInfo
        // exists, and OnBtnInfo later reads it.
        if (obj.stamp != null) {
            obj.stamp.IsVisible = dat.flagGet;
        }
        if (obj.btnInfo != null) {
            obj.btnInfo.IsVisible = dat.flagInfo;
            obj.objectId = dat.objectId;
        }
    }

    // 報酬表示：ランク
    private void SetPrizeRank(List<PrizeRank> list) {
        ResetList();
        float spanPosY = 0;

        for (int i = 0; i < list.Count; i++) {
            // Each rank block comes from prizeRankTemplate, and the prizes inside it come from
            // prizeTemplete.
            MagicUIGroupEv002PrizeRank objRank = Instantiate<MagicUIGroupEv002PrizeRank>(prizeRankTemplate);
            objRank.gameObject.SetActive(true);

            for (int j = 0; j < list[i].rankInfoList.Count; j++) {
                MagicUIGroupEv002PrizeInfo obj = Instantiate<MagicUIGroupEv002PrizeInfo>(prizeTemplete);
                obj.gameObject.SetActive(true);
                // Inner prizes go under the block's grid; false keeps local values, and scale is
                // reset to one.
                obj.transform.SetParent(objRank.grid.transform, false);
                obj.transform.localScale = Vector3.one;

                SetPrizeInfo(list[i].rankInfoList[j], obj);
            }

            objRank.transform.SetParent(scrViewContainer.transform, false);
            objRank.transform.localScale = Vector3.one;

            // A block with 3 prizes and the default height of 124 grows by 248. An empty
            // rankInfoList shrinks it by 124. The next block starts at the current Y minus the
            // grown height minus spanAddRank: a 448-high block at 0 puts the next one at -454.
            objRank.rankWidget.height += prizeHeight * (list[i].rankInfoList.Count - 1);
            objRank.transform.localPosition = new Vector3(0, spanPosY, 0);
            spanPosY -= objRank.rankWidget.height + spanAddRank;
            objRank.name = "obj" + i;

            // Equal first and last, or a negative last, gives "N位". A last of 0 gives an open
            // range such as "101位〜". Otherwise the result is a range such as "1位〜10位".
            string textRank = list[i].rankFirst + "位";
            if (list[i].rankLast > 0 && list[i].rankLast != list[i].rankFirst) {
                textRank += "〜" + list[i].rankLast + "位";
            } else {
                if (list[i].rankLast == 0) {
                    textRank += "〜";
                }
            }
            objRank.textRank.Text = textRank;
            scrViewObjList.Add(objRank.gameObject);
        }
        scrView.ResetPosition();
    }

    // 報酬表示：リスト
    private void SetPrizeList(List<PrizeInfo> list) {
        ResetList();
        float spanPosY = 0;
        // Ends as the index of the last entry with flagGet set, or 0 if none is set.
        int lastGotIndex = 0;

        for (int i = 0; i < list.Count; i++) {
            // Flat-list entries come from prizeAchievementTemplate and are spaced by a fixed step.
            MagicUIGroupEv002PrizeInfo obj = Instantiate<MagicUIGroupEv002PrizeInfo>(prizeAchievementTemplate);
            obj.gameObject.SetActive(true);
            obj.transform.SetParent(scrViewContainer.transform, false);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(0, spanPosY, 0);
            spanPosY -= spanAchievement;
            obj.name = "obj" + i;

            SetPrizeInfo(list[i], obj);
            scrViewObjList.Add(obj.gameObject);

            if (list[i].flagGet == true) {
                lastGotIndex = i;
            }
        }
        scrView.ResetPosition();
        // Scrolls so the last obtained prize is brought toward the middle of the view.
        RepositionOn(lastGotIndex, list.Count);
    }

    // リストの折り返し再調整
    private void RepositionOn(int numChildList, int numAllChild) {
        // Assumes four entries are visible, so numObjectAdjusted is 2. With four or fewer entries,
        // the view goes to the top (0). An index in the last two goes to the bottom (1). Otherwise
        // the value is (index + 1 - 2.5) / (count - 4): for 10 entries and index 5, that is 3.5 /
        // 6 ≈ 0.58.
        int numDispObject = 4;
        int numObjectAdjusted = Mathf.FloorToInt(numDispObject * 0.5f);
        int listCount = numAllChild; //リストの要素数

        if (numAllChild <= numDispObject) {
            scrView.verticalScrollBar.value = 0;

        } else if (numChildList >= listCount - numObjectAdjusted) {
            scrView.verticalScrollBar.value = 1;

        } else {
            float adjustedVal = 1.0f / (listCount - numDispObject);
            float adjustedVar = (numDispObject + 1) * 0.5f;
            float scrVal = (numChildList + 1 - adjustedVar) * adjustedVal;
            scrView.verticalScrollBar.value = scrVal;
        }
    }

    // リストのリセット
    private void ResetList() {
        if (scrViewObjList == null) {
            return;
        }

        for (int i = 0; i < scrViewObjList.Count; i++) {
            // Destroy only takes effect at the end of the frame. Detaching first removes the entry
            // from the container at once, so the new list and ResetPosition do not see it.
            scrViewObjList[i].transform.parent = null;
            Destroy(scrViewObjList[i]);
        }
        scrViewObjList.Clear();
        scrView.ResetPosition();
    }

    // タッチ禁止時間
    public void SetTouchDisable() {
        // Shows the blocker; StartAnimation hides it again.
        touchDisablePanel.IsVisible = true;
    }

    // ボタン関係
    public void OnBtnReturn() {
        if (actReturn != null) {
            actReturn();
        }
    }

    public void OnBtnRanking() {
        if (actMenuRanking != null) {
            actMenuRanking();
        }
    }

    // 画面内の報酬情報を切換え
    public void OnBtnMenu(MagicUIGroupEv002PrizeMenu menu) {
        // The tapped tab is disabled right away. It is re-enabled only when a later SetPrize call
        // runs SetMenu with another selection.
        menu.frameButton.IsEnabled = false;
        if (actMenu != null) {
            actMenu(menu.menuSelect);
        }
    }

    // 報酬情報詳細へ遷移
    public void OnBtnInfo(MagicUIGroupEv002PrizeInfo item) {
        // objectId comes from PrizeInfo via SetPrizeInfo.
        if (actInfo != null) {
            actInfo(item.objectId);
        }
    }
}
