/*
 * Drives a battle selection screen: a horizontally scrolled row of world images, a grid of area
 * icons for the selected world, and an optional ranking or raid panel with score rows and a life
 * counter. Callers pass data lists and callbacks to Initialize, then rebuild parts with
 * UpdateWorldImgs or UpdateAreaIcons, which fade the old content out, destroy it, and instantiate
 * fresh views from prefabs. Tween finished handlers and coroutines clear a set of completion flags
 * while animations run, and Update blocks touch with an overlay until every flag is true again.
 * Centering a world in the scroller switches the lower panel by battle type and reports the
 * selection through onSelectWorld; taps on icons and buttons are passed on with the current tab
 * and world indices.
 */
using System.Collections;
using System.Collections.Generic;
using MagicUI;
using UnityEngine;
using MagicUIGroup;

public class UIBattleSelectWorld : NGUIComponents.UIClassBase
{
    public bool GetInitializeCompleted()
    {
        // The rebuild of world images and area icons must also be finished;
        // showBattleTypeUICompleted is not checked here, so this can be true while the ranking
        // panel is still fading in.
        return initializeCompleted && updateWorldImgsCompleted && updateAreaIconsCompleted;
    }

    /// <summary>
    /// Runs nextAction once, delay seconds later, on this component's coroutine runner; stopping or
    /// disabling the object stops it before the action runs.
    /// </summary>
    private Coroutine Wait(float delay, System.Action nextAction)
	{
		return StartCoroutine (WaitCoroutine (delay, nextAction));
	}
	
	private IEnumerator WaitCoroutine(float delay, System.Action nextAction)
	{
        yield return new WaitForSeconds(delay);
		nextAction();
	}

    #region Inspector
    [SerializeField] public UISoundPlayer tap02;
    [SerializeField] public UISoundPlayer swipe01;
    [SerializeField] public NGUIComponents.XIUITweenAnimator startAnimationTween;
    [SerializeField] public MagicUI.MagicUITab tab;
    [SerializeField] public MagicUIScrollArrowController selectWorldContainer;
    [SerializeField] private UIWidget contentContainer;

    [SerializeField] public NGUIComponents.XIUITweenAnimator worldScrollViewTweenOut;
    [SerializeField] public NGUIComponents.XIUITweenAnimator worldScrollViewTweenIn;
    [SerializeField] private UIPanel worldScrollView;
    [SerializeField] private UIGrid worldGrid;
    [SerializeField] public MagicUIGroupBattleSelectWorldImg worldPrefab;

    [SerializeField] public NGUIComponents.XIUIFrameButton btnCoreStart;
    [SerializeField] public NGUIComponents.XIUIVisible subTitle;
    [SerializeField] public NGUIComponents.XIUIText textSubTitle;
    [SerializeField] public NGUIComponents.XIUIVisible newCursol;

    [SerializeField] public MagicUIScrollArrowController selectAreaContainer;
    [SerializeField] public NGUIComponents.XIUITweenAnimator selectAreaContainerTweenOut;
    [SerializeField] public NGUIComponents.XIUITweenAnimator selectAreaContainerTweenIn;
    [SerializeField] private UIGrid areaGrid;
    [SerializeField] public MagicUIGroupBattleSelectAreaIcon areaIconPrefab;

    [SerializeField] private GameObject touchDisablePanel;
    [SerializeField] private UIWidget selectAreaTweenContainer;
    [SerializeField] private GameObject tutorial;
    [SerializeField] private GameObject tutorialArrow;

    [SerializeField] public NGUIComponents.XIUITweenAnimator rankingEventContainerTweenIn;
    [SerializeField] private UIWidget rankingEventContainer;
    [SerializeField] private GameObject rankingEventLifeContainer;
    [SerializeField]public NGUIComponents.XIUIFrame frameBtnRanking;

    [SerializeField] public MagicUIGroup.MagicUIGroupBattleSelectWorldCount countTemplate;
    [SerializeField] private UIGrid countGrid;
    [SerializeField] private UIGrid raidCountGrid;
    [SerializeField] public NGUIComponents.XIUIText textLifeCount;
    [SerializeField] public MagicUI.MagicUICentering lifeTimeContainer;
    [SerializeField] public NGUIComponents.XIUIText textLifeTime;
    [SerializeField] private List<string> menuTextList;
    private bool isCalculating;

    [SerializeField] private List<NGUIComponents.XIUIVisible> raidInfoVisibleList;

    [SerializeField] private MagicUITab.CellData[] defaultTabCellDatas;
    [SerializeField] private Animator animaotr;
    #endregion

    #region parameter
    /// <summary>
    /// Views created by ShowWorldImgs and ShowAreaIcons; an entry's position in each list matches
    /// the index stored on the view and the index that the limit update methods take.
    /// </summary>
    private List<MagicUIGroupBattleSelectWorldImg> worldImgs = new List<MagicUIGroupBattleSelectWorldImg>();
    private List<MagicUIGroupBattleSelectAreaIcon> areaIconList = new List<MagicUIGroupBattleSelectAreaIcon>();
    private List<MagicUIGroup.MagicUIGroupBattleSelectWorldCount> countList = new List<MagicUIGroup.MagicUIGroupBattleSelectWorldCount>();
    /// <summary>
    /// The three flags below start true and only go false while a rebuild or the ranking panel
    /// tween is running; Update blocks touch until all of them and initializeCompleted are true.
    /// </summary>
    private bool updateWorldImgsCompleted = true;
    private bool updateAreaIconsCompleted = true;
    private bool showBattleTypeUICompleted = true;

    private bool initializeCompleted;
    /// <summary>
    /// -1 means no world is centered yet; it is set again after the world row is destroyed, which
    /// keeps the first centering after a rebuild silent.
    /// </summary>
    private int currentWorldIndex = -1;

    private string textTitle;
    
    private System.Action<int> onChangeTab;
    private System.Action<int, int> onSelectWorld;
    private System.Action<int, int, int> onTapAreaIcon;
    private System.Action onTapBtnBack;
    private System.Action onTapBtnRanking;
    private System.Action onTapBtnReward;
    private System.Action onTapBtnRule;
    private System.Action onTapBtnLifePlus;
    private System.Action onInitializeCompleted;
    private System.Action<int> onTapCoreStart;
    private System.Action<int> onTapCoreHelp;

    private List<WorldData> worldDatas;

    /// <summary>
    /// The limited mission badge on a world image sits 27 units higher when the world has an event
    /// period text to show.
    /// </summary>
    private Vector3 posLimitedMissionNormal = new Vector3(-160f, -155f, 0f);
    private Vector3 posLimitedMissionLimitedEvent = new Vector3(-160f, -128f, 0f);

    [System.Serializable]
    public class WorldData
    {
        public string eventPeriod = string.Empty;
        public BattleType battleType;
        public int imgBattleSelectWorldId;
        public string limitTimeUnit = string.Empty;
        public int limitTimeNum;
        public string textTitle;
        public bool isCoreDressEnabled;
        /// <summary>
        /// Defaults to true, so a world whose data leaves this unset shows no limited mission
        /// badge.
        /// </summary>
        public bool flagFinished = true;
    }
    [System.Serializable]
    public class AreaIconData
    {
        public int assetId;
        public string textArea;
        public bool iconNewVisible;
        public string limitTimeUnit = string.Empty;
        public int limitTimeNum;
        public int limitClearNum;
        public bool flagLimit;
        public bool flagLimitTime;
        public bool flagFinished;
        public bool isLimitedMission;
    }
    [System.Serializable]
    public class MenuInfo
    {
        public MenuSelect menuSelect;
        public int count;
    }
    public enum BattleType
    {
        Normal,
        RankingEvent,
        CoreDress,
        RaidEvent,
    }
    public enum MenuSelect
    {
        Achievement, //実績
        RankPt,
        PrizeScore,
        RankScore,  //ランキング順位
        RankGroup,
        RaidScore,
        RankRaid,
    }
    #endregion

    #region unity events
    /// <summary>
    /// The screen starts with touch blocked, and content is placed at the start tween's from-values
    /// so it does not appear in its final state before the tween runs.
    /// </summary>
    private void Awake()
    {
        SetTouchDisable();

        contentContainer.alpha = startAnimationTween.AlphaAnimator.from;
        contentContainer.transform.localPosition = startAnimationTween.PositionAnimator.from;

        // The prefabs live in the scene as inactive templates; each clone is activated right after
        // it is created.
        worldPrefab.gameObject.SetActive(false);
        areaIconPrefab.gameObject.SetActive(false);
        tutorial.SetActive(false);
        HideRankingEvent();
   }

    public void Initialize( int tabColCount,
                            int defaultTabMenuIndex,
                            List<WorldData> worldDatas,
                            int defaultWorldIndex,
                            List<AreaIconData> areaIconDatas,
                            int defaultAreaIconIndex,  
                            string subTitle,
                            System.Action<int> onChangeTab,
                            System.Action<int, int> onSelectWorld, 
                            System.Action<int, int, int> onTapAreaIcon,
                            System.Action onTapBtnBack,
                            List<bool> isLimitedMissionList = null,
                            bool isCoreEnable = false,
                            System.Action<int> onTapCoreStart = null,
                            System.Action<int> onTapCoreHelp = null
                        )
    {
        // Touch stays blocked until OnStartAnimationTweenFinished sets this back to true at the
        // end of the start tween enabled below.
        initializeCompleted = false;
        this.onChangeTab = onChangeTab;
        this.onSelectWorld = onSelectWorld;
        this.onTapAreaIcon = onTapAreaIcon;
        this.onTapBtnBack = onTapBtnBack;
        this.onTapCoreStart = onTapCoreStart;
        this.onTapCoreHelp = onTapCoreHelp;
        //Set delegates
        selectWorldContainer.centerOnChild.onCenter = OnWorldScrollViewCenter;

        //Set World Row
        List<MagicUITab.CellData> tabCellDatas = new List<MagicUITab.CellData>();
        // tabColCount must not exceed defaultTabCellDatas.Length. The serialized cells are changed
        // in place, so an entry that isLimitedMissionList does not cover keeps the flag from an
        // earlier call.
        for (int i = 0; i < tabColCount; i++)
        {
            if (isLimitedMissionList != null && i < isLimitedMissionList.Count)
            {
                defaultTabCellDatas[i].isLimitedMission = isLimitedMissionList[i];
            }
            tabCellDatas.Add(defaultTabCellDatas[i]);
        }
        tab.SetCells(tabCellDatas, defaultTabMenuIndex);

        //Set World Container
        ShowWorldImgs(worldDatas, defaultWorldIndex);

        // Set after ShowWorldImgs so a centering event from CenterOn is not seen as a world
        // change; before initialization OnWorldScrollViewCenter ignores centering anyway.
        currentWorldIndex = defaultWorldIndex;

        //Set Stage Container
        if (worldDatas[defaultWorldIndex].battleType != BattleType.CoreDress) ShowAreaIcons(areaIconDatas, defaultAreaIconIndex);

        startAnimationTween.enabled = true;
    }

    private int raidEnemySt;
    private bool isRaidEmergency;
    private bool isRaidBonusTime;

    /// <summary>
    /// Stored only; SetRaidInfo reads these values, so this must be called before SetRaidInfo(true)
    /// to show the current status.
    /// </summary>
    public void SetRaidStatus(int raidEnemySt, bool isRaidEmergency, bool isRaidBonusTime)
    {
        this.raidEnemySt = raidEnemySt;
        this.isRaidEmergency = isRaidEmergency;
        this.isRaidBonusTime = isRaidBonusTime;
    }

    /// <summary>
    /// Runs a tutorial focus that SetTutorialFocus queued before initialization; the delegate stays
    /// stored and would run again if this is called again.
    /// </summary>
    public void OnStartAnimationTweenFinished()
    {
        initializeCompleted = true;
        
        if (onInitializeCompleted != null) onInitializeCompleted();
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
    /// Blocks touch each frame while initialization, a rebuild or the ranking tween is in progress,
    /// and lifts the block once all of them are done; the activeSelf checks avoid toggling the
    /// panel every frame.
    /// </summary>
    private void Update()
    {
        if (!initializeCompleted || !updateWorldImgsCompleted || !updateAreaIconsCompleted || !showBattleTypeUICompleted)
        {
            if (!touchDisablePanel.activeSelf) SetTouchDisable();
        }
        else
        {
            if (touchDisablePanel.activeSelf) SetTouchAble();
        }

    }

    public void SetSubTitle(string subTitle)
    {
        this.subTitle.IsVisible = true;
        textSubTitle.Text = subTitle;
    }

    #endregion

    #region event
    public void OnSelectTab(int index)
    {
        // Tab taps are ignored during the start animation; the tap sound only plays when a tab
        // callback is set.
        if (!initializeCompleted) return;

        if (onChangeTab != null)
        {
            onChangeTab(index);
            tap02.Play();
        }
    }
    #endregion

    #region WorldRow
    public void UpdateWorldImgs(List<WorldData> worldDatas, int defaultWorldIndex = 0)
    {
        StartCoroutine(UpdateWorldImgsCoroutine(worldDatas, defaultWorldIndex));
    }

    /// <summary>
    /// Clearing the flag first blocks touch through Update for the whole fade-out, rebuild and
    /// fade-in.
    /// </summary>
    private IEnumerator UpdateWorldImgsCoroutine(List<WorldData> worldDatas, int defaultWorldIndex)
    {
        updateWorldImgsCompleted = false;

        HideWorldImgs();
        HideAreaIcons();
        HideRankingEvent();

        // The extra 0.1 s lets the fade-out end first; if OnWorldScrollViewTweenOutFinished ran
        // after ShowWorldImgs, it would destroy the new images and reset currentWorldIndex.
        yield return new WaitForSeconds(worldScrollViewTweenOut.AlphaAnimator.duration + 0.1f);

        ShowWorldImgs(worldDatas, defaultWorldIndex);

        yield return new WaitForSeconds(worldScrollViewTweenIn.AlphaAnimator.duration);

        updateWorldImgsCompleted = true;
    }

    private void HideWorldImgs()
    {
        selectWorldContainer.cursolFirst.gameObject.SetActive(false);
        selectWorldContainer.cursolLast.gameObject.SetActive(false);
        worldScrollViewTweenOut.enabled = true;
    }

    /// <summary>
    /// Tween finished handler: clears both the list and the grid children, so worldImgs and the
    /// grid stay the same length, and forgets the centered world.
    /// </summary>
    public void OnWorldScrollViewTweenOutFinished()
    {
        worldScrollViewTweenOut.enabled = false;
        worldScrollViewTweenIn.enabled = false;

        worldImgs.Clear();
        NGUITools.DestroyChildren(worldGrid.transform);

        currentWorldIndex = -1;
    }

    /// <summary>
    /// defaultWorldIndex must be a valid index into worldDatas, since SetBattleType reads that
    /// entry; an empty list fails there.
    /// </summary>
    private void ShowWorldImgs(List<WorldData> worldDatas, int defaultWorldIndex = 0)
    {
        this.worldDatas = worldDatas;
        for (int i = 0; i < worldDatas.Count; i++)
        {
            WorldData worldData = worldDatas[i];
            MagicUIGroupBattleSelectWorldImg worldImg = Instantiate(worldPrefab);
            worldImgs.Add(worldImg);
            worldImg.index = i;
            worldImg.gameObject.SetActive(true);
            worldImg.transform.SetParent(worldGrid.transform);
            worldImg.transform.localScale = Vector3.one;
            // Each image is placed one cell width apart, so image i sits at x = cellWidth * i
            // before Reposition lays out the grid.
            worldImg.transform.localPosition = new Vector3(worldGrid.cellWidth * i, 0f, 0f);
            worldImg.img.assetId = worldData.imgBattleSelectWorldId;
            worldImg.textEventPeriod.Text = worldData.eventPeriod;

            worldImg.battleType = worldData.battleType;

            if (worldData.eventPeriod == string.Empty)
            {
                worldImg.limitedMission.transform.localPosition = posLimitedMissionNormal;
            }
            else
            {
                worldImg.limitedMission.transform.localPosition = posLimitedMissionLimitedEvent;
            }

            UpdateLimitedMissionLimitTime(i, worldData.limitTimeNum, worldData.limitTimeUnit, worldData.flagFinished);
        }
        worldGrid.Reposition();

        // Moves the panel left and its clip window right by the same amount, so the default world
        // is already in view. With cellWidth 300 and index 2, the panel sits at x = -600 with
        // clipOffset x = 600.
        worldScrollView.transform.localPosition = new Vector3(worldGrid.cellWidth * -defaultWorldIndex, 0f, 0f);
        worldScrollView.clipOffset = new Vector2(worldGrid.cellWidth * defaultWorldIndex, 0f);

        selectWorldContainer.CenterOn(defaultWorldIndex);
        SetBattleType(worldDatas[defaultWorldIndex]);
        worldScrollViewTweenIn.enabled = true;
    }

    /// <summary>
    /// index must be inside worldImgs. A finished world hides its badge; otherwise the badge shows
    /// the given number and unit.
    /// </summary>
    public void UpdateLimitedMissionLimitTime(int index, int limitNum, string limitUnit, bool flagFinished = false)
    {
        MagicUIGroupBattleSelectWorldImg worldImg = worldImgs[index];
        worldImg.limitedMission.IsVisible = false;
        if (flagFinished)
        {
            worldImg.limitedMission.IsVisible = false;
            return;
        }

        if (!worldImg.limitedMission.IsVisible) worldImg.limitedMission.IsVisible = true;
        worldImg.textLimitTimeNum.Num = limitNum;
        worldImg.textLimitTimeUnit.Text = limitUnit;
    }

    /// <summary>
    /// The core start button is always shown for a core dress world; isCoreEnable only decides
    /// whether it can be pressed.
    /// </summary>
    private void SetCoreArea(bool isCoreEnable)
    {
        btnCoreStart.gameObject.SetActive(true);
        btnCoreStart.IsEnabled = isCoreEnable;
    }

    public void SetNewCursol(bool flagVisible)
    {
        newCursol.IsVisible = flagVisible;
    }


    public void OnWorldScrollViewTweenInFinished()
    {
        selectWorldContainer.cursolFirst.gameObject.SetActive(true);
        selectWorldContainer.cursolLast.gameObject.SetActive(true);
    }

    /// <summary>
    /// Handler for the world scroller's centering event. Only objects carrying a world image count.
    /// When the index changes it updates the lower panel and calls onSelectWorld with the current
    /// tab, but only when that callback is set; the index itself is stored in either case.
    /// </summary>
    private void OnWorldScrollViewCenter(GameObject centeredObject)
    {
        if (!initializeCompleted) return;

        int worldIndex = -1;
        if (centeredObject != null && centeredObject.GetComponent<MagicUIGroupBattleSelectWorldImg>() != null)
        {
            worldIndex = centeredObject.GetComponent<MagicUIGroupBattleSelectWorldImg>().index;
        }
        else
        {
            return;
        }

        if (currentWorldIndex != worldIndex)
        {
            if (onSelectWorld != null)
            {
                SetBattleType(worldDatas[worldIndex]);
                onSelectWorld(tab.SelectedIndex, worldIndex);
                // After a rebuild currentWorldIndex is -1, so the first centering that follows
                // plays no swipe sound.
                if (currentWorldIndex != -1)
                    swipe01.Play();
            }
            currentWorldIndex = worldIndex;
        }
    }

    /// <summary>
    /// Every call hides the ranking panel and clears its button callbacks, so callers must call
    /// ShowRankingEvent again after each world change. Ranking, raid and normal worlds are set up
    /// the same way: the area grid and sub title are shown and the core button is hidden.
    /// </summary>
    private void SetBattleType(WorldData worldData)
    {
        HideRankingEvent();
        switch (worldData.battleType)
        {
            case BattleType.CoreDress:
                selectAreaContainer.gameObject.SetActive(false);
                subTitle.IsVisible = false;
                SetCoreArea(worldData.isCoreDressEnabled);
                break;
            case BattleType.RankingEvent:
            case BattleType.RaidEvent:
                btnCoreStart.gameObject.SetActive(false);
                selectAreaContainer.gameObject.SetActive(true);
                SetSubTitle(worldData.textTitle);
                break;
            default:
                btnCoreStart.gameObject.SetActive(false);
                selectAreaContainer.gameObject.SetActive(true);
                SetSubTitle(worldData.textTitle);
                break;
        }
    }

    #endregion

    #region Ranking Event Container
    /// <summary>
    /// Snaps alpha to the tween's end value and releases the touch block that ShowRankingEventUI
    /// set.
    /// </summary>
    public void OnRankingEventContainerTweenInFinished()
    {
        rankingEventContainerTweenIn.enabled = false;
        rankingEventContainer.alpha = rankingEventContainerTweenIn.AlphaAnimator.to;
        showBattleTypeUICompleted = true;
    }

    /// <summary>
    /// Replaces the four button callbacks, restarts the panel fade-in and rebuilds the score rows
    /// under the grid for the battle type. isCalculating is stored before the rows are built
    /// because SetCountText reads it for rank rows.
    /// </summary>
    public void ShowRankingEvent(BattleType battletype, bool isCalculating, List<MenuInfo> menuInfoList, bool lifeVisibled, string lifeTime, string lifeCount, System.Action onTapBtnRanking, System.Action onTapBtnReward, System.Action onTapBtnRule, System.Action onTapBtnLifePlus)
    {
        this.onTapBtnRanking = onTapBtnRanking;
        this.onTapBtnReward = onTapBtnReward;
        this.onTapBtnRule = onTapBtnRule;
        this.onTapBtnLifePlus = onTapBtnLifePlus;

        SetBtnRankingEnabled(!isCalculating);
        ShowRankingEventUI();
        this.isCalculating = isCalculating;

        //Reset
        for (int i = 0; i < countList.Count; i++)
        {
            // Detaching first takes the row out of the grid at once, because Destroy only removes
            // the object at the end of the frame and Reposition would still count it.
            countList[i].transform.parent = null;
            GameObject.Destroy(countList[i].gameObject);
        }
        countList.Clear();
        
        UIGrid attachGrid = countGrid;
        if (battletype == BattleType.RaidEvent)
        {
            attachGrid = raidCountGrid;
        }
        attachGrid.Reposition();

        if (menuInfoList != null)
        {
            for (int i = 0; i < menuInfoList.Count; i++)
            {
                MagicUIGroup.MagicUIGroupBattleSelectWorldCount countView = Instantiate(countTemplate);
                countView.gameObject.SetActive(true);
                countView.transform.SetParent(attachGrid.transform, false);
                countView.transform.localScale = Vector3.one;
                // menuTextList must follow the MenuSelect order and hold at least seven entries;
                // for example RankScore reads entry 3 and RankRaid entry 6.
                countView.textMenu.Text = menuTextList[(int)menuInfoList[i].menuSelect];
                SetCountText(countView, menuInfoList[i]);

                // Rows alternate frame backgrounds: rows 0, 2 and 4 use frame 0, rows 1 and 3 use
                // frame 1.
                if (i % 2 == 0)
                {
                    countView.frameBase.Num = 0;
                }
                else
                {
                    countView.frameBase.Num = 1;
                }

                countList.Add(countView);
            }

            // Raid rows always use 32 high cells; other events use 42 for exactly two rows and 32
            // for any other count.
            if (battletype == BattleType.RaidEvent)
            {
                attachGrid.cellHeight = 32f;
            }
            else
            {
                if (menuInfoList.Count == 2)
                {
                    attachGrid.cellHeight = 42f;
                }
                else
                {
                    attachGrid.cellHeight = 32f;
                }
            }
            attachGrid.Reposition();
        }

        // Life count is set after life time because UpdateRankingEventLifeCount re-centers the
        // container.
        SetRankingEventLifeVisible(lifeVisibled);
        UpdateRankingEventLifeTime(lifeTime);
        UpdateRankingEventLifeCount(lifeCount);
    }


    /// <summary>
    /// A count of 0 shows a dashed placeholder. Achievement and raid scores add a " pt" suffix, and
    /// only Achievement shows labelAnother. PrizeScore sets the number directly. RankPt, RankScore,
    /// RankGroup and RankRaid fall to the default case, which shows the calculating text while
    /// isCalculating is set and otherwise the rank, such as 12 shown as "12 位".
    /// </summary>
    private void SetCountText(MagicUIGroup.MagicUIGroupBattleSelectWorldCount item, MenuInfo data)
    {
        item.labelAnother.IsVisible = false;
        switch (data.menuSelect)
        {
            case MenuSelect.Achievement:
                item.labelAnother.IsVisible = true;
                if (data.count == 0)
                {
                    item.textCount.Text = "-- pt";
                }
                else
                {
                    item.textCount.Text = data.count.ToString() + " pt";
                }
                break;
            case MenuSelect.PrizeScore:
                if (data.count == 0)
                {
                    item.textCount.Text = "--";
                }
                else
                {
                    item.textCount.Num = data.count;
                }
                break;
            case MenuSelect.RaidScore:
                if (data.count == 0)
                {
                    item.textCount.Text = "-- pt";
                }
                else
                {
                    item.textCount.Text = data.count.ToString() + " pt";
                }
                break;
            default:
                if (isCalculating)
                {
                    item.textCount.Text = "集計中";
                }
                else
                {
                    if (data.count == 0)
                    {
                        item.textCount.Text = "-- 位";
                    }
                    else
                    {
                        item.textCount.Text = data.count.ToString() + " 位";
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Only an exact empty string hides the timer; null still shows the container with null text.
    /// </summary>
    public void UpdateRankingEventLifeTime(string time)
    {
        if (time == string.Empty)
        {
            lifeTimeContainer.gameObject.SetActive(false);
        }
        else
        {
            lifeTimeContainer.gameObject.SetActive(true);
            textLifeTime.Text = time;
        }
    }

    public void UpdateRankingEventLifeCount(string count)
    {
        textLifeCount.Text = count;
        lifeTimeContainer.Centering();
    }

    /// <summary>
    /// Showing passes the raid status stored by SetRaidStatus to RaidCheckStatusUtility. Hiding
    /// skips null or destroyed entries and deactivates each visible one.
    /// </summary>
    public void SetRaidInfo(bool isVisible = true)
    {
        if (isVisible)
        {
            RaidCheckStatusUtility.CheckRaidStatus(isRaidBonusTime, isRaidEmergency, raidEnemySt, raidInfoVisibleList.ToArray(), false);
        }
        else
        {
            for (int i = 0; i < raidInfoVisibleList.Count; i++)
            {
                if (raidInfoVisibleList[i] && raidInfoVisibleList[i].gameObject.activeSelf)
                {
                    raidInfoVisibleList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Resets alpha, position and tween progress each time so the fade always starts from the
    /// beginning; touch stays blocked until OnRankingEventContainerTweenInFinished.
    /// </summary>
    public void ShowRankingEventUI()
    {
        rankingEventContainer.gameObject.SetActive(true);
        rankingEventContainer.alpha = rankingEventContainerTweenIn.AlphaAnimator.from;
        rankingEventContainer.transform.localPosition = new Vector3(0f, -225f, 0f);
        rankingEventContainerTweenIn.AlphaAnimator.tweenFactor = 0f;
        rankingEventContainerTweenIn.AlphaAnimator.PlayForward();

        //Wait tween end
        showBattleTypeUICompleted = false;
    }

    public void HideRankingEvent()
    {
        // The panel is also moved far off screen, besides being deactivated. Clearing the
        // callbacks makes its buttons do nothing until ShowRankingEvent sets new ones.
        rankingEventContainer.transform.localPosition = new Vector3(0f, 4000f, 0f);
        rankingEventContainer.gameObject.SetActive(false);
        onTapBtnRanking = null;
        onTapBtnReward = null;
        onTapBtnRule = null;
        onTapBtnLifePlus = null;
        SetRankingEventLifeVisible(false);
    }

    /// <summary>
    /// Frame 1 is the enabled look and frame 0 the disabled one; ShowRankingEvent disables the
    /// button while results are calculating.
    /// </summary>
    public void SetBtnRankingEnabled(bool enabled)
    {
        frameBtnRanking.Num = enabled ? 1 : 0;
    }

    public void SetRankingEventLifeVisible(bool visibled)
    {
        rankingEventLifeContainer.SetActive(visibled);
    }

    public void OnTapBtnRanking()
    {
        if (onTapBtnRanking != null)
        {
            onTapBtnRanking();
        }
    }

    public void OnTapBtnReward()
    {
        if (onTapBtnReward != null)
        {
            onTapBtnReward();
        }
    }

    public void OnTapBtnRule()
    {
        if (onTapBtnRule != null)
        {
            onTapBtnRule();
        }
    }

    public void OnTapBtnLifePlus()
    {
        if (onTapBtnLifePlus != null)
        {
            onTapBtnLifePlus();
        }
    }
    #endregion


    #region StageContainer
    /// <summary>
    /// index must be inside areaIconList; when flagLimit is false the clear limit is hidden and
    /// limitNum is ignored.
    /// </summary>
    public void UpdateAreaIconLimitClear(int index, int limitNum, bool flagLimit = false)
    {
        MagicUIGroupBattleSelectAreaIcon infoIcon = areaIconList[index];
        if (flagLimit)
        {
            infoIcon.limitClearContainer.SetActive(true);
            infoIcon.textLimitClearNum.Num = limitNum;
        }
        else
        {
            infoIcon.limitClearContainer.SetActive(false);
        }
    }

    public void UpdateAreaIcons(List<AreaIconData> areaIconDatas, int defaultAreaIndex = 0)
    {
        StartCoroutine(UpdateAreaIconsCoroutine(areaIconDatas, defaultAreaIndex));
    }

    /// <summary>
    /// Mirrors UpdateWorldImgsCoroutine: touch stays blocked and the old icons must be destroyed by
    /// the fade-out handler before the new ones are added.
    /// </summary>
    private IEnumerator UpdateAreaIconsCoroutine(List<AreaIconData> areaIconDatas, int defaultAreaIndex)
    {
        updateAreaIconsCompleted = false;
        HideAreaIcons();

        yield return new WaitForSeconds(selectAreaContainerTweenOut.AlphaAnimator.duration + 0.1f);
        ShowAreaIcons(areaIconDatas, defaultAreaIndex);

        yield return new WaitForSeconds(selectAreaContainerTweenIn.AlphaAnimator.duration);
        updateAreaIconsCompleted = true;
    }

    private void HideAreaIcons()
    {
        selectAreaContainer.cursolFirst.gameObject.SetActive(false);
        selectAreaContainer.cursolLast.gameObject.SetActive(false);

        // Resetting tweenFactor restarts the fade-out from its beginning even if it already ran.
        selectAreaContainerTweenOut.AlphaAnimator.tweenFactor = 0f;
        selectAreaContainerTweenOut.AlphaAnimator.PlayForward();
    }

    /// <summary>
    /// Besides destroying the icons, puts the fade-in container back at its start alpha and
    /// position so the next fade-in does not jump.
    /// </summary>
    public void OnSelectAreaContainerTweenOutFinished()
    {
        selectAreaContainerTweenOut.enabled = false;
        selectAreaContainerTweenIn.enabled = false;

        selectAreaTweenContainer.alpha = selectAreaContainerTweenIn.AlphaAnimator.from;
        selectAreaTweenContainer.transform.localPosition = selectAreaContainerTweenIn.PositionAnimator.from;

        NGUITools.DestroyChildren(areaGrid.transform);
        areaIconList.Clear();
    }

    /// <summary>
    /// The core button is hidden and the area container shown here, so this must not run for a core
    /// dress world.
    /// </summary>
    private void ShowAreaIcons(List<AreaIconData> areaIconDatas, int defaultAreaIndex = 0)
    {
        btnCoreStart.gameObject.SetActive(false);
        selectAreaContainer.gameObject.SetActive(true);
        for (int i = 0; i < areaIconDatas.Count; i++)
        {
            MagicUIGroupBattleSelectAreaIcon areaIcon = Instantiate(areaIconPrefab);
            AreaIconData areaIconData = areaIconDatas[i];
            areaIconList.Add(areaIcon);
            areaIcon.index = i;
            areaIcon.gameObject.SetActive(true);
            areaIcon.transform.SetParent(areaGrid.transform);
            // Icons start at the origin; areaGrid.Reposition below gives each one its place.
            areaIcon.transform.localPosition = Vector3.zero;
            areaIcon.transform.localScale = Vector3.one;
            areaIcon.imgBattleSelectAreaIcon.assetId = areaIconData.assetId;
            areaIcon.textArea.Text = areaIconData.textArea;
            areaIcon.iconNew.SetActive(areaIconData.iconNewVisible);
            UpdateAreaIconLimitTime(i, areaIconData.limitTimeNum, areaIconData.limitTimeUnit, areaIconData.flagLimitTime, areaIconData.flagFinished);
            UpdateAreaIconLimitClear(i, areaIconData.limitClearNum, areaIconData.flagLimit);
            areaIcon.iconLimitedMission.IsVisible = areaIconData.isLimitedMission;
        }

        // The scroll bar goes back to the start before the grid is scrolled to defaultAreaIndex.
        selectAreaContainer.scrBar.value = 0f;

        areaGrid.Reposition();

        selectAreaContainer.RepositionOn(defaultAreaIndex);

        Debug.Log("icon index = " + defaultAreaIndex);

        // Both alpha and position tweens restart from factor 0 so the icons fade and slide in
        // together.
        selectAreaContainerTweenIn.AlphaAnimator.tweenFactor = 0f;
        selectAreaContainerTweenIn.AlphaAnimator.PlayForward();
        selectAreaContainerTweenIn.PositionAnimator.tweenFactor = 0f;
        selectAreaContainerTweenIn.PositionAnimator.PlayForward();
    }

    public void OnSelectAreaContainerTweenInFinished()
    {
        selectAreaContainer.cursolFirst.gameObject.SetActive(true);
        selectAreaContainer.cursolLast.gameObject.SetActive(true);
    }

    public void UpdateAreaIconLimitTime(int index, int limitNum, string limitUnit, bool flagLimitTime = false, bool flagFinished = false)
    {
        MagicUIGroupBattleSelectAreaIcon infoIcon = areaIconList[index];
        infoIcon.limitTimeOver.IsVisible = false;
        // A finished flag wins over flagLimitTime. It shows the time-over mark and hides the remaining
        // time.
        if (flagFinished)
        {
            infoIcon.limitTimeContainer.IsVisible = false;
            infoIcon.limitTimeOver.IsVisible = true;
            return;
        }
        if (!flagLimitTime)
        {
            infoIcon.limitTimeContainer.IsVisible = false;
            return;
        }
        else
        {
            if (!infoIcon.limitTimeContainer.IsVisible) infoIcon.limitTimeContainer.IsVisible = true;
            infoIcon.textLimitTimeNum.Num = limitNum;
            infoIcon.textLimitTimeUnit.Text = limitUnit;
        }
    }

    /// <summary>
    /// The first tap on any icon removes the tutorial arrow. The tap is passed on with the current
    /// tab and world indices and the icon index.
    /// </summary>
    public void OnTapStageIcon(int idx)
    {
        if(tutorialArrow.gameObject.activeSelf)
        {
            tutorialArrow.gameObject.SetActive(false);
        }
        if (onTapAreaIcon != null) onTapAreaIcon(tab.SelectedIndex, currentWorldIndex, idx);
    }

    #endregion

    public void OnTapBtnBack()
    {
        if (onTapBtnBack != null) onTapBtnBack();
    }

    /// <summary>
    /// Both core buttons pass the centered world index, which is -1 while the world row is between
    /// rebuilds.
    /// </summary>
    public void OnTapBtnCoreStart()
    {
        if (onTapCoreStart != null) onTapCoreStart(currentWorldIndex);
    }

    public void OnTapBtnCoreHelp()
    {
        if (onTapCoreHelp != null) onTapCoreHelp(currentWorldIndex);
    }

    /// <summary>
    /// type is an index into areaIconList. Before initialization the focus is stored in
    /// onInitializeCompleted and runs when the start tween ends; a second early call replaces the
    /// first.
    /// </summary>
    public void SetTutorialFocus(UITutorialFocus focus, int type)
    {
        if (initializeCompleted)
        {
            focus.SetObjects(new Transform[] {
                areaIconList[type].transform,
                tutorialArrow.transform
            });
            // The arrow is moved onto the chosen icon so the focus highlights both at the same
            // place.
            tutorialArrow.transform.position = areaIconList[type].transform.position;
            focus.StartAnimation();
            focus.Callback();
        }
        else
        {
            onInitializeCompleted = delegate () {
                focus.SetObjects(new Transform[] {
                    areaIconList[type].transform,
                    tutorialArrow.transform
                });
                tutorialArrow.transform.position = areaIconList[type].transform.position;
                focus.StartAnimation();
                focus.Callback();
            };
        }
    }

    /// <summary>
    /// Blocks touch and plays the core load state on the animator.
    /// </summary>
    public void SetCoreMapAnimation()
    {
        SetTouchDisable();
        animaotr.Play("coreLoadEffect");
    }

    #region Set UI
    private Transform gameUIRoot;
    private Transform uiMain;

    /// <summary>
    /// Hides or shows every child of each UIBattleSelectWorld object under the first GameUIRoot
    /// child whose name starts with Main, but leaves any child with "bg" in its name alone. The
    /// root lookup is cached after the first call.
    /// </summary>
    public void SetUIVisibleForRaid(bool isVisible = false)
    {
        if (gameUIRoot == null)
        {
            gameUIRoot = GameObject.Find("GameUIRoot").transform;
        }

        // uiMain is searched again on each call; if no Main child is found, an earlier match is
        // kept.
        foreach (Transform child in gameUIRoot)
        {
            if (child.name.StartsWith("Main"))
            {
                uiMain = child;
                break;
            }
        }

        if (uiMain != null)
        {
            foreach (Transform child in uiMain)
            {
                if (child.name.StartsWith("UIBattleSelectWorld"))
                {
                    foreach (Transform tra in child)
                    {
                        if (tra.name.IndexOf("bg") < 0)
                        {
                            tra.gameObject.SetActive(isVisible);
                        }
                    }
                }
            }
        }
    }
    #endregion
}
