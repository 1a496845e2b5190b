/*
 * Runs the raid boss list screen as an Arbor state for the world the parent has selected. On begin
 * it waits for the parent's UI flag, sends a raid request for that world, counts the
 * not-yet-entered encounters and help requests, and then builds the raid list view with three tabs
 * and its button callbacks. Choosing a tab turns that tab's encounter and help records from
 * MemoryDataStore into RaidInfo rows, with escape times taken from master data. Tapping a row
 * writes the chosen raid ids into GameRoot and hands over to the helper list state. The state also
 * handles event-life recovery by item or by gems, turning UI input off around each dialog, and on
 * end it removes every view it created.
 */
using Aries.Common;
using Arbor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LANVETIALib;


/// <summary>
/// [Arbor]
/// 次のステートへ遷移できるトランジション
/// </summary>
[AddBehaviourMenu("Magic/Battle/Select/Quest/BattleSelectQuestRaidTopState")]
public class BattleSelectQuestRaidTopState : MagicStateBehaviour
{
	/// <summary>
	/// Created on first use by actEvent and removed either by its own close callback or by
	/// OnStateEnd; each removal sets the field back to null so the next use creates a fresh view.
	/// </summary>
	private UICoreEventDialog uiCoreEventDialog;

	/// <summary>
	/// OnTapStageIcon and actEvent both index into this list with the index they receive, so that
	/// index must lie within its range.
	/// </summary>
	private List<MasterQuest.Param> masterQuestList;
    /// <summary>
    /// Gem-based recovery confirmation. ActionUserGameEventLifeRecover creates it, and it is
    /// removed by its cancel callback, by ApiUserGameEventLifeRecover or by OnStateEnd.
    /// </summary>
    private UIEv001HcConfirm uiEventLifeRecover;
    private UIHcDialog uiHcDialog;
	private UIReviewBanner uiReviewBanner;
    /// <summary>
    /// Item-based recovery dialog. DialogActNo, DialogActOK and OnStateEnd each remove it and null
    /// the field.
    /// </summary>
    private UIEv001DialogLifeRecovery uiEv001DialogLifeRecovery;
    /// <summary>
    /// Dialog shown when a battle start condition asks for more items than the player holds;
    /// RemoveUIBattleSelectUseItemDialogClose and OnStateEnd dispose of it.
    /// </summary>
    private UIBattleSelectUseItemDialogClose uiBattleSelectUseItemDialogClose;
    /// <summary>
    /// Its restChallengeCount is read by GetStageIconData and CheckQuestReleaseTrigger for story,
    /// survival, event and beginner stories.
    /// </summary>
    private Magic.ResultDataStoryState selectedDataStoryState = null;
	
	/// <summary>
	/// SetLimitedBattleMission checks every schedule against this single stored instant, not the
	/// current clock, so all quests in one pass are judged against the same time.
	/// </summary>
	private DateTime limitedBattleMissionCurrentTime;
	/// <summary>
	/// Latching flags: once set to true by SetLimitedBattleMission, they stay true, and later calls
	/// for the same difficulty return at once.
	/// </summary>
	private bool isLimitedMissionNormal = false;
	private bool isLimitedMissionHard = false;
	/// <summary>
	/// Difficulty value that SetLimitedBattleMission looks up battles for; only Normal and Hard can
	/// raise a flag.
	/// </summary>
	private int transitionTargetDifficultyType;
	
	/// <summary>
	/// Casts parentBehaviour with "as", so the result is null when the parent does not implement
	/// the interface; the asynchronous callbacks test for that before using it.
	/// </summary>
	public IBattleSelectQuestTopStateParent parent
	{
		get { return parentBehaviour as IBattleSelectQuestTopStateParent; }
	}
	
	/// <summary>
	/// When this is null, every mission lookup counts as not found, so limited missions count as
	/// not yet cleared and normal mission slots keep their defaults.
	/// </summary>
	private Magic.DataBattleMissionStateModel dataBattleMissionStateModel;
	
	// 台詞系
	private BattleSelectQuestTalkSessionModule talkSessionModule;

    /// <summary>
    /// Gem-shortage dialog that offers a move to the shop; it is removed by its cancel callback, by
    /// TransitionHcShopState or by OnStateEnd.
    /// </summary>
    private UIHcConfirm uiHcConfirm { get; set; }

	/// <summary>
	/// Created once by ShowView. Update, UpdateEventLifeDisplay, SetUIDisableActions and
	/// SetUIEnableActions all work on this view.
	/// </summary>
	private UIEv002RaidList uiEv002RaidList;
    /// <summary>
    /// Set in the raid request callback as the number of not-entered encounters plus not-entered
    /// help requests, for example 3 + 2 = 5, and passed to SetRaid on every tab change without
    /// being fetched again.
    /// </summary>
    private int noEntryHelpCount = 0;
    /// <summary>
    /// Last tab shown; OnBtnRaidItem uses it to decide the help-first flag.
    /// </summary>
    private UIEv002RaidList.MenuSelect currentMenu;
    /// <summary>
    /// Rebuilt on each tab change. The index that the view passes to OnBtnRaidItem points into this
    /// list, so rows must stay in the order handed to SetRaid.
    /// </summary>
    private List<UIEv002RaidList.RaidInfo> raidInfoList = new List<UIEv002RaidList.RaidInfo>();
    /// <summary>
    /// Time of the last life refresh, used by Update to limit refreshes to one per second.
    /// </summary>
    private DateTime currentTimer = DateTime.Now;

    /// <summary>
    /// The talk module is created only the first time; later entries into this state reuse the same
    /// instance. Initialization runs as a coroutine because it must wait for the parent's UI.
    /// </summary>
    public override void OnStateBegin()
	{
        if (this.talkSessionModule == null)
        {
            this.talkSessionModule = new BattleSelectQuestTalkSessionModule(this);
        }
		StartCoroutine(Initialize());
		base.OnStateBegin();
	}

	/// <summary>
	/// Tears down every dialog and view this state may hold, nulling each field so that the next
	/// OnStateBegin and the lazy creators start from fresh views.
	/// </summary>
	public override void OnStateEnd()
	{
		base.OnStateEnd();
		if(this.uiHcConfirm != null)
		{
			this.uiHcConfirm.Remove();
			this.uiHcConfirm = null;
		}
        if (this.uiEventLifeRecover != null)
        {
            this.uiEventLifeRecover.Remove();
            this.uiEventLifeRecover = null;
        }
        if (this.uiEv001DialogLifeRecovery != null)
        {
            this.uiEv001DialogLifeRecovery.Remove();
            this.uiEv001DialogLifeRecovery = null;
        }

		if (this.uiBattleSelectUseItemDialogClose != null)
		{
			this.uiBattleSelectUseItemDialogClose.Remove ();
			this.uiBattleSelectUseItemDialogClose = null;
		}

		if (this.uiCoreEventDialog != null)
		{
			this.uiCoreEventDialog.Remove();
			this.uiCoreEventDialog = null;
		}

        // Both the manager singleton and its header/footer manager are checked, because this can
        // run while the scene is being torn down.
        if (MagicViewManager.Instance != null && MagicViewManager.Instance.headerFooterManager != null)
		{
			MagicViewManager.Instance.headerFooterManager.SetFooterLocked(false);
		}
		// The top view belongs to the parent but is removed here and cleared on the parent, so the
		// parent does not keep a reference to a removed view.
		if (this.parent.topView != null)
		{
			this.parent.topView.Remove();
			this.parent.topView = null;
		}
		if(this.uiEv002RaidList != null)
		{
			this.uiEv002RaidList.Remove();
			this.uiEv002RaidList = null;
		}
		this.talkSessionModule.Dispose();
        // Switching the event list off stops any queued UI events from reaching this state's
        // callbacks after it has ended.
        this.module.eventList.isEventEnable = false;
	}
	
	/// <summary>
	/// 接続前初期化
	/// </summary>
	private IEnumerator Initialize()
	{
		// Polls once per frame until the parent reports its UI as loaded; the server request is
		// only sent after that.
		while (!this.parent.isUILoaded)
		{
			yield return null;
		}
		ConnectionTask();
	}
	
	/// <summary>
	/// サーバ通信処理実行決定
	/// </summary>
	protected virtual void ConnectionTask()
	{
		// The raid request carries only the selected world's master id.
		Magic.DataRaidRequest reqData = new Magic.DataRaidRequest
		{
			masterWorldId = this.parent.selectedMasterWorld.masterWorldId
		};
		Magic.ConnectionTaskRunner.Run(new Magic.RaidTask(reqData, () => {
			// The callback may arrive after this behaviour has been destroyed; Unity's overloaded
			// equality makes a destroyed object compare equal to null, so the callback returns
			// without touching UI.
			if(this == null || this.parent == null) { return; }
            // Arrays of the derived record types are assigned to DataRaidBoss[] through array
            // covariance; only their lengths are used here.
            Magic.DataRaidBoss[] noEntryEncountList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataRaidBossNoEntryEncount[]>();
            Magic.DataRaidBoss[] noEntryHelpList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataRaidBossNoEntryHelp[]>();
            this.noEntryHelpCount = noEntryEncountList.Length + noEntryHelpList.Length;
			// The raid list is built only after the request succeeds, so the counts and
			// MemoryDataStore models it reads are the ones the request refreshed.
			this.requestProcess();
		}));
	}

	/// <summary>
	/// 通信処理
	/// </summary>
	private void requestProcess()
	{
		this.SetUpQuestList();

		// The parent's black cover is lifted only after the view has been built and its tab
		// filled.
		this.parent.BattleSelectUIBlack(false);
		return;
	}

    

    #region チュートリアルログ送信
    /// <summary>
    /// Returns true only when the quest state exists, is Closed for the selected difficulty, and
    /// the parent's remembered state for the selected quest is not Closed.
    /// </summary>
    private bool checkTutorialByMasterQuestId(int masterQuestId)
    {
        var quest = GetByDifficultyTypeAndMasterQuestId((int)this.parent.selectedDifficultyType, masterQuestId);
        if (quest == null) return false;
        if (quest.state != (int)Magic.ResultDataQuestState.State.Closed) return false;
        if (this.parent.selectedQuestState == (int)Magic.ResultDataQuestState.State.Closed) return false;
        return true;
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        if(this.uiEv002RaidList != null)
        {
            // Refreshes at most once per second: if the timer was stamped at time t, frames before
            // t+1s are skipped and the first frame at or after t+1s re-stamps the timer and
            // redraws. Nothing happens until the raid list exists.
            if ((DateTime.Now - this.currentTimer).TotalSeconds >= 1)
            {
                this.currentTimer = DateTime.Now;
                this.UpdateEventLifeDisplay();
            }
        }
    }

    /// <summary>
    /// ららライフ表示更新
    /// </summary>
    private void UpdateEventLifeDisplay()
    {
        // The parent recomputes the life info, and the view receives it as two preformatted
        // strings, one for the time and one for the count.
        var lifeInfo = this.parent.UpdateCurrentEventLifeInfo();
        this.uiEv002RaidList.UpdateRankingEventLifeTime(lifeInfo.ToTimeString());
        this.uiEv002RaidList.UpdateRankingEventLifeCount(lifeInfo.ToLifeString());
    }
	#endregion

	#region Controller

    /// <summary>
    /// クエストリストセットアップ
    /// </summary>
    protected void SetUpQuestList()
	{
		this.ShowView(true);
	}

	protected virtual void ShowView(bool resetTopView = false)
	{
		// The view is created only once; a later call reuses the same view, initializes it again
		// and reapplies the stored tab.
		if(this.uiEv002RaidList == null)
		{
            this.uiEv002RaidList = MagicViewManager.Instance.AddView<UIEv002RaidList>();
			MagicViewManager.Instance.ChangeBackground(this.uiEv002RaidList, 0);
        }


        // Tab order passed to the view: Entry, NoEntry, Finished.
        List<UIEv002RaidList.MenuSelect> menu = new List<UIEv002RaidList.MenuSelect>();
        menu.Add(UIEv002RaidList.MenuSelect.Entry);
        menu.Add(UIEv002RaidList.MenuSelect.NoEntry);
        menu.Add(UIEv002RaidList.MenuSelect.Finished);
        this.uiEv002RaidList.Initialize(
			menu,
			this.OnBtnMenu,
			this.OnBtnRaidItem,
			this.OnBtnToQuest,
            this.eventList.Add(this.ActionUserGameEventLifeRecover),
            this.OnTapBtnBack
			);
        // Restores the last tab from GameRoot.dataRaidListID, which OnBtnMenu writes back on every
        // tab change, so the stored int must be a valid MenuSelect value.
        this.OnBtnMenu((UIEv002RaidList.MenuSelect)GameRoot.Instance.dataRaidListID);

		this.uiEv002RaidList.StartAnimation();
        
		// Reward check and life display run after the tab is filled, so they act on a populated
		// view.
		this.parent.CheckReward();

        this.UpdateEventLifeDisplay();


            // Shows the header and footer in the RaidList menu state.
            if (MagicViewManager.Instance.headerFooterManager != null)
		{
			MagicViewManager.Instance.headerFooterManager.showAll(GameRoot.MenuArborState.RaidList);
		}
    }

	/// <summary>
	/// Only writes a log line when called.
	/// </summary>
	private void TestBtnPrize()
	{
		Debug.Log("「報酬」ボタンが押下されました");
	}

	/// <summary>
	/// Picks the encounter and help arrays for the tab from MemoryDataStore, turns both into
	/// RaidInfo rows, sorts the rows only for Entry, and pushes them to the view along with the
	/// current badge counts.
	/// </summary>
	private void OnBtnMenu(UIEv002RaidList.MenuSelect menuSelect)
	{
		Magic.DataRaidBoss[] encountList = null;
		Magic.DataRaidBoss[] helpList    = null;

		switch (menuSelect)
		{
			case UIEv002RaidList.MenuSelect.Entry:
                encountList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataRaidBossEntryEncount[]>();
                helpList    = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataRaidBossEntryHelp[]>();
                break;
			case UIEv002RaidList.MenuSelect.NoEntry:
                encountList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataRaidBossNoEntryEncount[]>();
                helpList    = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataRaidBossNoEntryHelp[]>();
                break;
			case UIEv002RaidList.MenuSelect.Finished:
                encountList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataRaidBossEndEncount[]>();
                helpList    = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataRaidBossEndHelp[]>();
                break;
		}

        // Cleared first so that row indices match exactly what is passed to SetRaid below.
        this.raidInfoList.Clear();

        foreach (Magic.DataRaidBoss encount in encountList)
        {
            // The enemy master is looked up by enemy id and the event raid master by event raid
            // id; an encounter whose enemy master is missing adds no row.
            MasterEnemy.Param enemyM = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Enemy.param.Find(x => x.enemyId == encount.masterEventRaidEnemyId);
            MasterEventRaid.Param searchParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventRaid.param.Find((x) => x.masterEventRaidId == encount.masterEventRaidId);

            // The escape duration in minutes depends on the raid type; a type outside Normal,
            // Strong or Rare keeps 0, so the escape time equals ctime. For example, ctime 12:00
            // with escapeTimeStrong 90 gives 13:30.
            var escapeTime = 0;
            switch ((UIEv002RaidList.RaidBossType)encount.raidType)
            {
                case UIEv002RaidList.RaidBossType.Normal:  escapeTime = searchParam.escapeTimeNormal; break;
                case UIEv002RaidList.RaidBossType.Strong:  escapeTime = searchParam.escapeTimeStrong; break;
                case UIEv002RaidList.RaidBossType.Rare:    escapeTime = searchParam.escapeTimeRare;   break;
            }
            var escape = encount.ctime.AddMinutes(escapeTime);

            if (enemyM != null)
            {
                UIEv002RaidList.RaidInfo ri = new UIEv002RaidList.RaidInfo();

                ri.bossName = enemyM.name;
                ri.bossLevel = encount.lv;
                ri.hp = encount.nowHp;
                ri.maxHp = encount.maxHp;
                ri.encountersName = encount.encountUserName;
                ri.attAssetId = enemyM.battleAttribute;
                ri.iconAssetId = enemyM.assetId;
                ri.type = (UIEv002RaidList.RaidBossType)encount.raidType;
                // Encounter rows are marked as not help requests; the help loop below marks its
                // rows as help requests.
                ri.isReliefRequest = false;
                ri.ctime = encount.ctime;
                ri.escapeTime = escape;
                ri.isWin = encount.isWin;
                ri.resultStatus = encount.resultStatus;
                ri.numParticipants = encount.entryCount;
                // Keeps the source record so that OnBtnRaidItem can cast it back and read its ids.
                ri.response = encount;
                this.raidInfoList.Add(ri);
            }
        }

        // Same mapping as the encounter loop, applied to help requests, and appended after all
        // encounter rows.
        foreach (Magic.DataRaidBoss help in helpList)
        {
            MasterEnemy.Param enemyM = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Enemy.param.Find(x => x.enemyId == help.masterEventRaidEnemyId);
            MasterEventRaid.Param searchParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventRaid.param.Find((x) => x.masterEventRaidId == help.masterEventRaidId);

            var escapeTime = 0;
            switch ((UIEv002RaidList.RaidBossType)help.raidType)
            {
                case UIEv002RaidList.RaidBossType.Normal: escapeTime = searchParam.escapeTimeNormal; break;
                case UIEv002RaidList.RaidBossType.Strong: escapeTime = searchParam.escapeTimeStrong; break;
                case UIEv002RaidList.RaidBossType.Rare: escapeTime = searchParam.escapeTimeRare; break;
            }
            var escape = help.ctime.AddMinutes(escapeTime);


            if (enemyM != null)
            {
                UIEv002RaidList.RaidInfo ri = new UIEv002RaidList.RaidInfo();

                ri.bossName = enemyM.name;
                ri.bossLevel = help.lv;
                ri.hp = help.nowHp;
                ri.maxHp = help.maxHp;
                ri.encountersName = help.encountUserName;
                ri.attAssetId = enemyM.battleAttribute;
                ri.iconAssetId = enemyM.assetId;
                ri.type = (UIEv002RaidList.RaidBossType)help.raidType;
                ri.isReliefRequest = true;
                ri.ctime = help.ctime;
                ri.escapeTime = escape;
                ri.numParticipants = help.entryCount;
                ri.isWin = help.isWin;
                ri.resultStatus = help.resultStatus;
                ri.response = help;
                this.raidInfoList.Add(ri);
            }
        }

        // Only the Entry tab is ordered, earliest escape first; the other tabs keep encounter rows
        // before help rows in store order. List.Sort is not stable, so rows with equal escape
        // times may swap.
        if (menuSelect == UIEv002RaidList.MenuSelect.Entry)
        {
            this.raidInfoList.Sort(delegate (UIEv002RaidList.RaidInfo a, UIEv002RaidList.RaidInfo b)
            {
                return a.escapeTime.CompareTo(b.escapeTime);
            });
        }

        // Stored both here and in GameRoot so that ShowView can reopen the same tab the next time
        // the view is built.
        this.currentMenu = menuSelect;
        GameRoot.Instance.dataRaidListID = (int)this.currentMenu;
        // Besides the rows, the view receives the not-entered count captured at request time and
        // the current entry and not-entered encounter array lengths.
        this.uiEv002RaidList.SetRaid(
            menuSelect,
            this.raidInfoList,
            this.noEntryHelpCount,
            Aries.Common.SingletonMonoBehaviour<MemoryDataStore>.GetInstance().GetModel<Magic.DataRaidBossEntryEncount[]>().Length,
            Aries.Common.SingletonMonoBehaviour<MemoryDataStore>.GetInstance().GetModel<Magic.DataRaidBossNoEntryEncount[]>().Length
        );
    }

	/// <summary>
	/// Only writes a log line when called.
	/// </summary>
	private void TestBtnTab(int numSelected)
	{
		Debug.Log(numSelected + " 番の「tabList」タブが押下されました");
	}
	
	private void TestBtnRankInfo(int numSelected)
	{
		Debug.Log(numSelected + " 番の「ランク情報」ボタンが押下されました");
	}
	
	private void TestBtnRankCursolL()
	{
		Debug.Log("ランクリスト「まえへ」ボタンが押下されました");
	}
	
	private void TestBtnRankCursolR()
	{
		Debug.Log("ランクリスト「つぎへ」ボタンが押下されました");
	}
	
	private void OnBtnReturn()
	{
		Debug.Log("「もどる」ボタンが押下されました");
	}

    /// <summary>
    /// Finds the event raid master that belongs to the selected world and goes back to the world
    /// named by its encountMasterWorldId.
    /// </summary>
    private void OnBtnToQuest()
    {
        MasterEventRaid.Param searchParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventRaid.param.Find((master) => master.masterWorldId == this.parent.selectedMasterWorld.masterWorldId);
        this.parent.TransitionBackWorld(searchParam.encountMasterWorldId);
    }

    private void OnBtnRaidItem(int idx)
	{
        // idx indexes raidInfoList, not the raw arrays, because rows with a missing enemy master
        // were left out.
        Magic.DataRaidBoss raidBoss = (Magic.DataRaidBoss)this.raidInfoList[idx].response;
        GameRoot.Instance.dataRaidBossStatusId = raidBoss.dataRaidBossStatusId;
        // ネスト防止修正
        if (this.currentMenu == UIEv002RaidList.MenuSelect.NoEntry && raidBoss.entryType == (int)UIEv002RaidList.EntryType.Help)
            GameRoot.Instance.dataRaidBossHelpFirstFlag = 1;
        else
            GameRoot.Instance.dataRaidBossHelpFirstFlag = 0;

        // バトルID 設定
        MasterEventRaid.Param searchParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventRaid.param.Find((x) => x.masterEventRaidId == raidBoss.masterEventRaidId);
        // Selects the battle id for the raid type; any other type leaves GameRoot.masterBattleId
        // unchanged from before.
        switch ((UIEv002RaidList.RaidBossType)raidBoss.raidType)
        {
            case UIEv002RaidList.RaidBossType.Normal:  GameRoot.Instance.masterBattleId = searchParam.normalMasterBattleId; break;
            case UIEv002RaidList.RaidBossType.Strong:  GameRoot.Instance.masterBattleId = searchParam.strongMasterBattleId; break;
            case UIEv002RaidList.RaidBossType.Rare:    GameRoot.Instance.masterBattleId = searchParam.rareMasterBattleId;   break;
        }

		// The battle is resolved from the id just stored in GameRoot and the quest from that
		// battle, so both parent selections match before the helper list state opens.
		this.parent.selectedMasterBattle = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Battle.param.Find(x => x.masterBattleId == GameRoot.Instance.masterBattleId);
		this.parent.selectedMasterQuest = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Quest.param.Find(x => x.masterQuestId == this.parent.selectedMasterBattle.masterQuestId);
		this.parent.TransitionHelperListState();
	}
	#endregion

	#region タブリストセットアップ
	/// <summary>
	/// These two only toggle the event list, locking input while a talk session plays and unlocking
	/// it afterwards.
	/// </summary>
	private void OnTalkSessionLock()
	{
		this.eventList.isEventEnable = false;
	}
	private void OnTalkSessionUnlock()
	{
		this.eventList.isEventEnable = true;
	}
	#endregion

	#region クエスト一覧データ詳細

	/// <summary>
	/// Opens the achievement only when the quest is Closed and a trigger entry exists for its quest
	/// id; both callbacks do nothing.
	/// </summary>
	private void ShowAchievement(Magic.ResultDataQuestState quest)
	{
		MasterAchievementTrigger.Param param;
		if (quest.state == (int)Magic.ResultDataQuestState.State.Closed
		    && InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterAchievementTrigger.TryGetValue(quest.masterQuestId, out param))
		{
			GameCenterUtility.OpenAchievement(param.masterAchievementId,
			                                  (id) => { },
			                                  () => { });
		}
	}

	/// <summary>
	/// クエストボタンのアイコン状態を取得
	/// </summary>
	/// <returns>The stage icon data.</returns>
	/// <param name="dataQuestState">Data quest state.</param>
	private UIBattleSelectStage.StageIconData GetStageIconData(int difficultyType, MasterQuest.Param masterQuest, Magic.ResultDataQuestState dataQuestState)
	{
		// Fills the icon data in stages and returns early when a stage does not apply, so the
		// fields set by later stages keep their defaults on those paths.
		UIBattleSelectStage.StageIconData stageIconData = new UIBattleSelectStage.StageIconData();

		// クエスト
		stageIconData.stageIconFrame = this.GetStageIconFrame(masterQuest, dataQuestState);

		stageIconData.textStage = masterQuest.questName;
		
		// The New icon shows for Ready quests, the other marker for Closed quests, and the help
		// icon for quests not yet released.
		stageIconData.iconNewVisible = (dataQuestState.state == (int)Magic.ResultDataQuestState.State.Ready);
		stageIconData.iconRaraVisible = (dataQuestState.state == (int)Magic.ResultDataQuestState.State.Closed);
        stageIconData.iconHelpVisible = dataQuestState.releaseState == (int)Magic.ResultDataQuestState.ReleaseState.NotOpen;
		// Any quest type other than Battle gets the label "Story".
		stageIconData.labelStage = masterQuest.questType != (int)MasterDefine.MasterQuest.QuestType.Battle ? "Story" : "Quest";
		
		// 組み合わせ能力登場フラグ
		stageIconData.iconEventVisible = this.parent.checkCombinationAbilityLearningQuest(masterQuest.masterQuestId, difficultyType);
		
		stageIconData.isUseItem = false;
		
		// A quest not yet released returns here with only its basic fields set; no mission or item
		// checks run.
		if (dataQuestState.releaseState == (int)Magic.ResultDataQuestState.ReleaseState.NotOpen) return stageIconData;

		// masterBattle
		if (masterQuest.questType != (int)MasterDefine.MasterQuest.QuestType.Battle) return stageIconData;
		MasterBattle.Param masterBattle = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Battle.param.Find(master => master.masterQuestId == masterQuest.masterQuestId && master.difficultyType == difficultyType);
		if (masterBattle == null)
		{
			return stageIconData;
		}

		// バトルミッションフラグ
		List<MasterBattleMission.Param> missionParams = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.BattleMission.param.FindAll(master => master.masterBattleId == masterBattle.masterBattleId);
		// With no missions for the battle, the mission status is cleared.
		if (missionParams.Count <= 0)
		{
			stageIconData.isMissionStatus = false;
		}
		else
		{
			// cnt counts only normal missions, and the first three fill slots 1 to 3; for example,
			// the order normal, limited, normal fills slots 1 and 2, and a fourth normal mission
			// sets no slot.
			int cnt = 1;
			DateTime nowTime = Magic.Time.GetCurrentTime();
			foreach (MasterBattleMission.Param param in missionParams)
			{
				// A nonzero schedule id marks a limited mission, which counts only while the
				// current time is inside its schedule.
				if (param.masterScheduleId != 0)
				{
					// 限定ミッション対応
					MasterSchedule.Param scheduleParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[param.masterScheduleId];
					if (!ScheduleUtility.IsTimeInSchedule(nowTime, scheduleParam))
					{
						// 表示対象の限定ミッションではない場合はフラグを建てずに次へ
						continue;
					}
						
					// 限定ミッション達成状態を確認
					Magic.DataBattleMissionState missionState = null;
					if (dataBattleMissionStateModel != null)
					{
						missionState = dataBattleMissionStateModel.GetDataBattleMissionStateByMasterBattleMissionId(long.Parse(param.masterBattleMissionId));
					}
					// A limited mission with no stored state counts as not cleared and raises the
					// limited-mission marker.
					if (missionState == null || missionState.state != (int)Magic.DataBattleMissionState.State.Closed)
					{
						stageIconData.isLimitedMission = true;
					}
				}
				else
				{
					// 通常ミッション
					stageIconData.isMissionStatus = true;
					if (dataBattleMissionStateModel != null)
					{
						// ミッションクリアフラグをとって値をいれる
						Magic.DataBattleMissionState missionState = dataBattleMissionStateModel.GetDataBattleMissionStateByMasterBattleMissionId(long.Parse(param.masterBattleMissionId));
						if (missionState != null)
						{
							switch (cnt)
							{
								case 1: stageIconData.isMissionStatus1 = missionState.state == (int)Magic.DataBattleMissionState.State.Closed ? true : false; break;
								case 2: stageIconData.isMissionStatus2 = missionState.state == (int)Magic.DataBattleMissionState.State.Closed ? true : false; break;
								case 3: stageIconData.isMissionStatus3 = missionState.state == (int)Magic.DataBattleMissionState.State.Closed ? true : false; break;
							}
						}
					}
					cnt++;
				}
			}
		}
		
		// ストーリ専用
        if (this.parent.selectedMasterStory.storyType == (int)MasterStory.StoryType.Story
		    || this.parent.selectedMasterStory.storyType == (int)MasterStory.StoryType.Survival
		    || this.parent.selectedMasterStory.storyType == (int)MasterStory.StoryType.Event
		    || this.parent.selectedMasterStory.storyType == (int)MasterStory.StoryType.Beginner)
        {
			// 残りストーリーチャレンジ保留数
			if (this.selectedDataStoryState.restChallengeCount <= 0)
			{
				// A story of these types with no challenges left shows a locked frame even when
				// the quest itself is open.
				stageIconData.stageIconFrame = UIBattleSelectStage.StageIconFrame.Locked;
			}
		}
		
		// バトルスタート条件
		List<MasterBattleStartCondition.Param> startConditions = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.BattleStartCondition.param.FindAll(master => master.masterBattleId == masterBattle.masterBattleId && (master.conditionType == (int)MasterDefine.MasterBattleStartCondition.ConditionType.Item || master.conditionType == (int)MasterDefine.MasterBattleStartCondition.ConditionType.KeyItem) );
		// Only Item and KeyItem conditions count; with none, the icon returns with isUseItem still
		// false.
		if (startConditions.Count <= 0)
		{
			return stageIconData;
		}
		
		// バトルスタート条件：アイテム数不足による制限
		stageIconData.isUseItem = true;
		// Only the first matching condition is checked. The icon locks when the item is not held
		// at all or when fewer are held than required, for example 2 held against 3 required.
		MasterBattleStartCondition.Param master0 = startConditions[0];
        if (QuestListDataStorage.Instance.itemList.TryGetValue(master0.conditionTarget, out BattleKeyItem battleKeyItem))
        {
            if (master0.conditionIntValue > battleKeyItem.num)
            {
                stageIconData.stageIconFrame = UIBattleSelectStage.StageIconFrame.Locked;
                stageIconData.iconHelpVisible = true;
            }
        }
        else
        {
            stageIconData.stageIconFrame = UIBattleSelectStage.StageIconFrame.Locked;
            stageIconData.iconHelpVisible = true;
        }

		return stageIconData;
	}

	/// <summary>
	/// 必要枠の種類を取得
	/// </summary>
	/// <returns>The stage icon frame.</returns>
	/// <param name="masterQuest">Master quest.</param>
	private UIBattleSelectStage.StageIconFrame GetStageIconFrame(MasterQuest.Param masterQuest, Magic.ResultDataQuestState dataQuestState)
	{
		// 解放されていない
        if (dataQuestState.releaseState == (int)Magic.ResultDataQuestState.ReleaseState.NotOpen)
		{
			// The checks run in a fixed order: not released gives Locked, an Adv quest gives
			// Story, Normal difficulty gives QuestNormal, and anything else gives QuestHard.
			return UIBattleSelectStage.StageIconFrame.Locked;
		}
		
		// ストーリークエスト、剣枠
		if (masterQuest.questType == (int)MasterDefine.MasterQuest.QuestType.Adv)
		{
			return UIBattleSelectStage.StageIconFrame.Story;
		}
		
		// バトルクエスト、「ふつう」剣枠
		if (dataQuestState.difficultyType == (int)MasterDefine.MasterStoryDifficulty.DifficultyType.Normal)
		{
			return UIBattleSelectStage.StageIconFrame.QuestNormal;
		}
		
		// バトルクエスト、「むずかしい」剣枠
		return UIBattleSelectStage.StageIconFrame.QuestHard;
	}

	#endregion

	#region クエストボタン

	/// <summary>
	/// Turns off UI events, records the tapped quest, its state and its index on the parent, runs
	/// the release check, and then asks the talk session manager for the story-select trigger if a
	/// manager exists.
	/// </summary>
	private void OnTapStageIcon(int index)
	{
        this.eventList.isEventEnable = false;

        this.parent.selectedMasterQuest = masterQuestList[index];
        var param = GetByDifficultyTypeAndMasterQuestId((int)this.parent.selectedDifficultyType, this.parent.selectedMasterQuest.masterQuestId);
        this.parent.selectedQuestState = param.state;
		// 戻ってきたとき用に選択インデックスと状態を保持しておく
		this.parent.selectedQuestIndex = index;

		CheckQuestReleaseTrigger();

        if (!InvariablyStaticMonoBehaviour<TalkSessionManager>.isInstanceNull) {
            InvariablyStaticMonoBehaviour<TalkSessionManager>.Instance.NextRequest(MasterStoryTalk.UnlockTrigger.storySelectEvent.ToString());
        }
    }

    /// <summary>
    /// The UI difficulty mode is cast straight to the story difficulty type, so the two enums must
    /// share values; events stay off while the view is rebuilt.
    /// </summary>
    private void OnTapDifficultySwitch(UIBattleSelectStage.DifficultyMode difficulty)
    {
        this.eventList.isEventEnable = false;
        this.parent.selectedDifficultyType = (MasterDefine.MasterStoryDifficulty.DifficultyType)difficulty;
		this.ShowView(true);
        this.eventList.isEventEnable = true;
    }

	/// <summary>
	/// クエスト開放チェックと対応
	/// </summary>
	private void CheckQuestReleaseTrigger()
	{
		// 開放チェックして表示
		MasterQuest.Param masterQuest = this.parent.selectedMasterQuest;
		// Branches on the release state; any value other than NotOpen or Open passes through the
		// switch with no action.
		var dataQuestState = this.GetByDifficultyTypeAndMasterQuestId((int)this.parent.selectedDifficultyType, masterQuest.masterQuestId);
		Magic.ResultDataQuestState.ReleaseState releaseState = (Magic.ResultDataQuestState.ReleaseState)dataQuestState.releaseState;
		switch (releaseState)
		{
			//非解放中
			case Magic.ResultDataQuestState.ReleaseState.NotOpen:
				// A quest not yet released sends the player to the unlock mission state.
				this.parent.TransitionUnlockMissionState();
				break;

			//解放イベント未グラフ表示と解放中(解放演出これから)
			case Magic.ResultDataQuestState.ReleaseState.Open:
                // For these story types with no challenges left, the method only turns the UI back
                // on and goes no further.
                if (this.parent.selectedMasterStory.storyType == (int)MasterStory.StoryType.Story
                || this.parent.selectedMasterStory.storyType == (int)MasterStory.StoryType.Survival
                || this.parent.selectedMasterStory.storyType == (int)MasterStory.StoryType.Event
                || this.parent.selectedMasterStory.storyType == (int)MasterStory.StoryType.Beginner) {
                    if (this.selectedDataStoryState.restChallengeCount <= 0) {
                        this.SetUIEnableActions();
                        break;
                    }
                }

				//バトルスタート条件(アイテム要求)
				MasterBattle.Param masterBattle = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Battle.param.Find(master => master.masterQuestId == masterQuest.masterQuestId && master.difficultyType == (int)this.parent.selectedDifficultyType);
				// If there is no battle for this difficulty, or it has no item condition, the flow
				// moves on directly; otherwise the first condition decides between moving on and
				// showing the shortage dialog.
				if(masterBattle != null)
				{
					List<MasterBattleStartCondition.Param> startConditions = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.BattleStartCondition.param.FindAll(master => master.masterBattleId == masterBattle.masterBattleId && (master.conditionType == (int)MasterDefine.MasterBattleStartCondition.ConditionType.Item || master.conditionType == (int)MasterDefine.MasterBattleStartCondition.ConditionType.KeyItem) );
					if(startConditions.Count > 0)
					{
						MasterBattleStartCondition.Param master = startConditions[0];
                        if (QuestListDataStorage.Instance.itemList.TryGetValue(master.conditionTarget, out BattleKeyItem battleKeyItem))
						{
							if (master.conditionIntValue > battleKeyItem.num)
							{
								this.ShowUIBattleSelectUseItemDialogClose (master, battleKeyItem);
							}
							else
							{
								this.moveNextState();
							}
						}
						else
						{
                            // An item the player has never held is shown in the dialog as a held
                            // count of 0.
                            battleKeyItem = new BattleKeyItem();
                            battleKeyItem.num = 0;

                            this.ShowUIBattleSelectUseItemDialogClose (master, battleKeyItem);
						}
					}
					else
					{
                        this.moveNextState();
					}
				}
				else
				{
					this.moveNextState();
				}
				break;
		}
	}

    /// <summary>
    /// Reads quest state from the stored DataQuestStateModel; it is virtual so subclasses can
    /// supply a different source.
    /// </summary>
    protected virtual Magic.ResultDataQuestState GetByDifficultyTypeAndMasterQuestId(int difficulty, int masterQuestId)
    {
        var model = Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<Magic.DataQuestStateModel>();
        return model.GetByDifficultyTypeAndMasterQuestId(difficulty, masterQuestId);
    }

    /// <summary>
    /// クエスト種別に応じて次のステートへ遷移
    /// </summary>
    private void moveNextState()
	{
		// Clears all three GameRoot ids first. The Battle branch sets only the parent's selected
		// battle, so on that path all three ids stay 0 afterwards.
		MasterQuest.Param masterQuest = this.parent.selectedMasterQuest;
		
		GameRoot.Instance.masterBattleId = 0;
        GameRoot.Instance.dataRaidBossStatusId = 0;
        GameRoot.Instance.masterAdventureId = 0;

		switch ((MasterDefine.MasterQuest.QuestType)masterQuest.questType)
		{
			case MasterDefine.MasterQuest.QuestType.Battle:
				MasterBattle.Param battle = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Battle.param.Find(param =>
				                                                                                                   param.masterQuestId == masterQuest.masterQuestId && param.difficultyType == (int)this.parent.selectedDifficultyType);
				if (battle == null)
				{
					// A missing master battle or master adventure throws, so master data must
					// cover every quest shown; quest types other than Battle and Adv only reset
					// the ids.
					throw new UnityException("指定されたMasterBattleがありません masterQuestId=" + masterQuest.masterQuestId);
				}
				this.parent.selectedMasterBattle = battle;
				//バトルローディングの事前読み込み
				MagicViewManager.Instance.loadingManager.PreLoadLoadingAsset(battle.masterLoadingInfoId);
				this.parent.TransitionHelperListState();
				break;

			case MasterDefine.MasterQuest.QuestType.Adv:
				MasterAdventure.Param master = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Adventure.param.Find(param =>
				                                                                                                   param.masterQuestId == masterQuest.masterQuestId);
				if (master == null)
				{
					throw new UnityException("指定されたMasterAdventureがありません masterQuestId=" + masterQuest.masterQuestId);
				}
                GameRoot.Instance.masterAdventureId = master.masterAdventureId;
				this.parent.TransitionAdventureState();
				break;
		}
	}

	#endregion

	/// <summary>
	/// Clears the parent's first-selection flag before going back.
	/// </summary>
	private void OnTapBtnBack() {
		this.parent.isFirstlySelected = false;
		this.parent.TransitionBackState();
	}

	/// <summary>
	/// ららライフ回復確認：OK
	/// </summary>
    private void ActionUserGameEventLifeRecover()
    {
        // UI input is turned off first; every branch turns it back on through a notification
        // close, a dialog callback or a request callback.
        this.SetUIDisableActions();

        var dataUserGame = Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<Magic.DataUserGame>();
        // When eventLife is 12 or more, a warning notification is shown and nothing is recovered;
        // closing the notification turns the UI back on.
        if(dataUserGame.eventLife >= 12)
        {
            TapticEngine.fireNotificationWarningFeedback();
            MagicViewManager.Instance.dialogManager.ShowNotification("ららライフ回復", "現在、ららライフが満タンのため\n回復することができません。\n", SetUIEnableActions, UIDialogClose.Se.None);
        }
        else
        {
            // ららライフ回復アイテムの取得
            var itemDataList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.DataItem[]>("GameRootDataItemList");
            var itemName = string.Empty;
            var iconAssetId = 0;
            var reqSetNum = 1;
            var itemNum = 0;
            // Takes the count, icon and name from the first held item with master id 8000.
            foreach (var item in itemDataList)
            {
                if (item.masterItemId == 8000)
                {
                    itemNum = item.num;

                    var masterItem = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterItem[item.masterItemId];
                    iconAssetId = masterItem.assetId;
                    itemName = masterItem.itemName;
                    break;
                }
            }

            // UIダイアログ アイテムを使用して回復
            if (iconAssetId > 0 && itemNum > 0)
            {
                // The item dialog is used only when a positive icon asset id and a positive count
                // were found; otherwise the gem path below runs.
                if (this.uiEv001DialogLifeRecovery == null)
                {
                    this.uiEv001DialogLifeRecovery = MagicViewManager.Instance.AddView<UIEv001DialogLifeRecovery>(this.parent.getViewObjectTag());
                }
                // Passes 1 as the number of items needed, along with the held count and the No and
                // OK handlers.
                this.uiEv001DialogLifeRecovery.Initialize(itemName, iconAssetId, reqSetNum, itemNum, DialogActNo, DialogActOK);
            }
            // UIダイアログ らら石を使用して回復
            else
            {
                var hcData = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.PaymentBalanceGem>();
                if (this.uiEventLifeRecover == null)
                {
                    this.uiEventLifeRecover = MagicViewManager.Instance.AddView<UIEv001HcConfirm>(this.parent.getViewObjectTag());
                }

                // The gem dialog gets the cost, the current balance and the parent's gem notation;
                // OK leads to ApiUserGameEventLifeRecover, and cancel turns the UI back on and
                // removes the dialog.
                this.uiEventLifeRecover.Initialize(false, true, MasterParameterUtility.eventLifeRecoverGem, hcData.totalGem, this.parent.ViewGemNotation, ApiUserGameEventLifeRecover,
                    () =>
                    {
                        this.SetUIEnableActions();
                        if (this.uiEventLifeRecover != null)
                        {
                            this.uiEventLifeRecover.Remove();
                            this.uiEventLifeRecover = null;
                        }
                    });
            }
        }
    }

    /// <summary>
    /// ららライフ回復確認 アイテム回復：NO
    /// </summary>
    private void DialogActNo()
    {
        // Cancelling the item dialog only restores input and removes the dialog.
        this.SetUIEnableActions();
        if (this.uiEv001DialogLifeRecovery != null)
        {
            this.uiEv001DialogLifeRecovery.Remove();
            this.uiEv001DialogLifeRecovery = null;
        }
    }

    /// <summary>
    /// ららライフ回復確認 アイテム回復：OK
    /// </summary>
    private void DialogActOK()
    {
        // Input is turned back on and the dialog removed before the request starts; the loading
        // icon covers the wait.
        this.SetUIEnableActions();
        if (this.uiEv001DialogLifeRecovery != null)
        {
            this.uiEv001DialogLifeRecovery.Remove();
            this.uiEv001DialogLifeRecovery = null;
        }

        Magic.UserGameEventLifeRecoverByItemRequest reqData = new Magic.UserGameEventLifeRecoverByItemRequest(this.parent.selectedMasterWorld.masterWorldId);
        this.module.ShowLoading(StateModule.IconLoadingLocation.RightBottom);

        Magic.ConnectionTaskRunner.Run(new Magic.UserGameEventLifeRecoverByItemTask(
            reqData,
            () =>
            {
                // 読み込み中チェック
                if (this == null || this.parent == null) { return; }

                // On success the life display is refreshed from the parent right away, before the
                // notification is shown.
                this.module.HideLoading(StateModule.IconLoadingLocation.RightBottom);
                this.SetUIEnableActions();
                this.UpdateEventLifeDisplay();

                // ららライフが回復しました
                TapticEngine.fireNotificationSuccessFeedback();
                MagicViewManager.Instance.dialogManager.ShowNotification("", "ららライフを全回復しました", SetUIEnableActions, UIDialogClose.Se.None);
            },
            (error, res) =>
            {
                this.module.HideLoading(StateModule.IconLoadingLocation.RightBottom);

                // An event-ended error resets the parent's world category to Normal and sends the
                // player home once the notification is closed; any other error goes to the default
                // handler.
                if (error.code == (int)MasterDefine.ErrorCode.Event_EventEndError)
                {
                    this.parent.selectedWorldTypeIndex = (int)MasterDefine.CategoryRank.Category.Normal;
                    TapticEngine.fireNotificationWarningFeedback();
                    MagicViewManager.Instance.dialogManager.ShowNotification("イベント終了", "このイベントは終了しました。\nホームに戻ります。", this.parent.TransitionHomeState, UIDialogClose.Se.None);
                    return;
                }
                Magic.MagicMsgPackDataAPI.DefaultOnLogicalErrorHandler(error);
            }
        ));
    }

    /// <summary>
    /// ららライフ回復確認 らら石回復：OK
    /// </summary>
    private void ApiUserGameEventLifeRecover()
    {
        // The confirmation is removed first, and the balance is checked again here, for example a
        // cost of 50 against a balance of 30 opens the shortage dialog instead of sending a
        // request.
        if (this.uiEventLifeRecover != null)
        {
            this.uiEventLifeRecover.Remove();
            this.uiEventLifeRecover = null;
        }

        var hcData = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<Magic.PaymentBalanceGem>();
        if (hcData.totalGem < MasterParameterUtility.eventLifeRecoverGem)
        {
            if (this.uiHcConfirm == null)
            {
                this.uiHcConfirm = MagicViewManager.Instance.AddView<UIHcConfirm>(this.parent.getViewObjectTag());
            }

            this.uiHcConfirm.Initialize("ららライフ回復", "らら石が足りません。\nらら石ショップに移動します。", false, true, MasterParameterUtility.eventLifeRecoverGem, hcData.totalGem, this.parent.ViewGemNotation, this.TransitionHcShopState,
                () =>
                {
                    this.SetUIEnableActions();
                    if (this.uiHcConfirm != null)
                    {
                        this.uiHcConfirm.Remove();
                        this.uiHcConfirm = null;
                    }
                });
        }
        else
        {
            Magic.UserGameEventLifeRecoverRequest reqData = new Magic.UserGameEventLifeRecoverRequest(this.parent.selectedMasterWorld.masterWorldId);
            this.module.ShowLoading(StateModule.IconLoadingLocation.RightBottom);

            Magic.ConnectionTaskRunner.Run(new Magic.UserGameEventLifeRecoverTask(
                reqData,
                () =>
                {
                    // 読み込み中チェック
                    if (this == null || this.parent == null) { return; }

                    // On this path input comes back only when the success notification is closed.
                    this.module.HideLoading(StateModule.IconLoadingLocation.RightBottom);
                    this.UpdateEventLifeDisplay();

                    // ららライフが回復しました
                    TapticEngine.fireNotificationSuccessFeedback();
                    MagicViewManager.Instance.dialogManager.ShowNotification("", "ららライフを全回復しました", SetUIEnableActions, UIDialogClose.Se.None);
                },
                (error, res) =>
                {
                    this.module.HideLoading(StateModule.IconLoadingLocation.RightBottom);

                    // Event-ended errors go home as in the item path; other errors turn input back
                    // on before the default handler runs.
                    if (error.code == (int)MasterDefine.ErrorCode.Event_EventEndError)
                    {
                        this.parent.selectedWorldTypeIndex = (int)MasterDefine.CategoryRank.Category.Normal;
                        TapticEngine.fireNotificationWarningFeedback();
                        MagicViewManager.Instance.dialogManager.ShowNotification("イベント終了", "このイベントは終了しました。\nホームに戻ります。", this.parent.TransitionHomeState, UIDialogClose.Se.None);
                        return;
                    }
                    this.SetUIEnableActions();
                    Magic.MagicMsgPackDataAPI.DefaultOnLogicalErrorHandler(error);
                }
            ));
        }
    }


    /// <summary>
    /// ストーリチャレンジ回数回復Click
    /// </summary>
    private void ActionStoryChallengeCountRecover()
	{
		// The parent runs the recovery flow with this state's disable, enable and shop callbacks;
		// on completion the top view shows the stored remaining count and its plus button is
		// turned off.
		this.parent.ActionStoryChallengeCountRecover(SetUIDisableActions, SetUIEnableActions, TransitionHcShopState, () => {
			var dataStoryState = Aries.Common.SingletonMonoBehaviour<Aries.Common.MemoryDataStore>.Instance.GetModel<Magic.DataStoryState>();
			this.parent.topView.UpdateLimitClearNum(dataStoryState.restChallengeCount);
			this.parent.topView.SetBtnLimitClearPlusEnabled(false);
		});
	}

	/// <summary>
	/// Turns input off, looks up the item master by the condition target, and shows the required
	/// and held counts; closing the dialog removes it and turns input back on.
	/// </summary>
	public void ShowUIBattleSelectUseItemDialogClose (MasterBattleStartCondition.Param masterBattleStartCondition, BattleKeyItem battleKeyItem)
	{
		this.SetUIDisableActions ();

		MasterItem.Param itemMasterParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterItem [masterBattleStartCondition.conditionTarget];

		if (this.uiBattleSelectUseItemDialogClose == null) {
			this.uiBattleSelectUseItemDialogClose = MagicViewManager.Instance.AddView<UIBattleSelectUseItemDialogClose>(this.parent.getViewObjectTag());
		}
		this.uiBattleSelectUseItemDialogClose.Initialize (
          itemMasterParam.assetId,
          itemMasterParam.itemName,
          masterBattleStartCondition.conditionIntValue,
          battleKeyItem.num,
          RemoveUIBattleSelectUseItemDialogClose);
    }

	private void RemoveUIBattleSelectUseItemDialogClose ()
	{
		this.SetUIEnableActions ();

		if (this.uiBattleSelectUseItemDialogClose != null) 
        {
            this.uiBattleSelectUseItemDialogClose.Remove ();
            this.uiBattleSelectUseItemDialogClose = null;
		}
	}

	/// <summary>
	/// Removes the shortage dialog and turns input back on before the parent switches to the shop.
	/// </summary>
	private void TransitionHcShopState()
	{
		if(this.uiHcConfirm != null)
		{
			this.uiHcConfirm.Remove();
			this.uiHcConfirm = null;
		}

		this.SetUIEnableActions();
		this.parent.TransitionHcShopStateLink();
	}
	
	/// <summary>
	/// UI操作を制限
	/// </summary>
	private void SetUIDisableActions()
	{
        // Each target is checked before use; the raid list's touch is turned off only when a
        // parent is present.
        if (MagicViewManager.Instance != null && MagicViewManager.Instance.headerFooterManager != null)
		{
			MagicViewManager.Instance.headerFooterManager.DisableActions();
		}
		if(this.eventList != null)
		{
			this.eventList.isEventEnable = false;
		}
		if(this.parent != null)
		{
			this.uiEv002RaidList.SetTouchDisable();
		}
	}
	
	/// <summary>
	/// UI操作を有効化
	/// </summary>
	private void SetUIEnableActions()
	{
		// This reverses SetUIDisableActions but uses the manager, the event list and the raid list
		// without null checks, so it may only run while the raid list view exists.
		if (MagicViewManager.Instance.headerFooterManager != null)
		{
			MagicViewManager.Instance.headerFooterManager.EnableActions();
		}
		this.eventList.isEventEnable = true;
		this.uiEv002RaidList.SetTouchAble();
	}


	/// <summary>
	/// Scans the target difficulty's battle for limited missions that are in schedule and not
	/// cleared, and raises that difficulty's flag; it returns early once the flag is already set.
	/// </summary>
	private void SetLimitedBattleMission(MasterQuest.Param masterQuest)
	{
		if(this.transitionTargetDifficultyType == (int)MasterDefine.MasterStoryDifficulty.DifficultyType.Normal && this.isLimitedMissionNormal) { return; }
		if(this.transitionTargetDifficultyType == (int)MasterDefine.MasterStoryDifficulty.DifficultyType.Hard && this.isLimitedMissionHard) { return; }
		
		MasterBattle.Param masterBattle = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Battle.param.Find(master => master.masterQuestId == masterQuest.masterQuestId && master.difficultyType == this.transitionTargetDifficultyType);
		if(masterBattle == null) { return; }

		List<MasterBattleMission.Param> missionParams = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.BattleMission.param.FindAll(master => master.masterBattleId == masterBattle.masterBattleId);
		if(missionParams == null) { return; }

		foreach (MasterBattleMission.Param param in missionParams)
		{
			if (param.masterScheduleId == 0) // 通常ミッションは除く
			{
				continue;
			}

			// 限定ミッションの場合
			MasterSchedule.Param scheduleParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[param.masterScheduleId];
			// Schedules are checked against the stored time, not the live clock.
			if (!ScheduleUtility.IsTimeInSchedule(this.limitedBattleMissionCurrentTime, scheduleParam))
			{
				// 表示対象の限定ミッションではない場合はフラグを建てずに次へ
				continue;
			}
			
			// 限定ミッション達成状態を確認
			Magic.DataBattleMissionState missionState = null;
			if (this.dataBattleMissionStateModel != null)
			{
				missionState = this.dataBattleMissionStateModel.GetDataBattleMissionStateByMasterBattleMissionId(long.Parse(param.masterBattleMissionId));
			}
			if (missionState == null || missionState.state != (int)Magic.DataBattleMissionState.State.Closed) // 未達成(初期値も未達成)
			{
				// Each flag marks the difficulty searched.
				if (this.transitionTargetDifficultyType == (int)MasterDefine.MasterStoryDifficulty.DifficultyType.Normal)
				{
					this.isLimitedMissionNormal = true;
				}
				else if (this.transitionTargetDifficultyType == (int)MasterDefine.MasterStoryDifficulty.DifficultyType.Hard)
				{
					this.isLimitedMissionHard = true;
				}
			}
		}
	}



	#region こっから

	/// <summary>
	/// Turns input off, builds the info dialog for the quest at this index and the selected
	/// difficulty, and its close callback removes the dialog and turns input back on.
	/// </summary>
	void actEvent(int index)
	{
        this.SetUIDisableActions();

        var mQuest = masterQuestList[index];
		if (this.uiCoreEventDialog == null)
		{
			this.uiCoreEventDialog = MagicViewManager.Instance.AddView<UICoreEventDialog>(this.parent.getViewObjectTag());
		}

        var infoDataSetList = this.parent.getInfoDataSetList(mQuest.masterQuestId, (int)this.parent.selectedDifficultyType);
        this.uiCoreEventDialog.Initialize(
        infoDataSetList,
        () =>
        {
            if (this.uiCoreEventDialog != null)
            {
                this.uiCoreEventDialog.Remove();
                this.uiCoreEventDialog = null;
            }

            this.SetUIEnableActions();
        }
        );
	}



	/// <summary>
	/// Joins character first names into one sentence: ["1","2"] gives "チームメンバーに" + name1 + "と" +
	/// name2 + "が\nいる状態でクエストをクリアする". An empty array gives only the closing phrase, and each id must
	/// parse as an int.
	/// </summary>
	string formatSentence(string[] masterCharacterIdList)
	{
		string ret = string.Empty;

		foreach (string masterCharacterId in masterCharacterIdList)
		{
			if (string.IsNullOrEmpty(ret))
			{
				ret += "チームメンバーに";
			}
			else
			{
				ret += "と";
			}
			MasterCharacter.Param master = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterCharacter[int.Parse(masterCharacterId)];

			ret += master.firstName;
		}

		ret += "が\nいる状態でクエストをクリアする";

		return ret;
	}

	#endregion
}
