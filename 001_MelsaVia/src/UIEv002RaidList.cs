/*
 * Drives the raid boss list screen. Initialize stores the tap callbacks, sets up the menu buttons,
 * records the full HP gauge width and checks once whether a raid event is open. SetRaid runs each
 * time a menu is shown: it picks the empty-state message from the encounter count, enables or
 * disables the quest button, updates the badge, and rebuilds the list by cloning a template item
 * into the relief-request grid or the encounter grid. Update then refreshes every item's
 * remaining-time label about once a second and disables items whose escape time has passed.
 * SetMenu must run before the list is built, because the menuSelect and isTouchable values it sets
 * change how items are filled in.
 */
using MagicUIGroup;
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;

/// <summary>
/// EventBossの定義
/// </summary>
public class UIEv002RaidList : NGUIComponents.UIClassBase
{
    /// <summary> 挑戦表記タイプ </summary>
    public enum EntryType
    {
        /// <summary> 挑戦可能 </summary>
        Entry    = 1,
        /// <summary> 救援Request </summary>
        Help     = 2,
    }

    /// <summary>
    /// メニュー選択内容
    /// </summary>
    public enum MenuSelect
    {
        /// <summary> 挑戦可能な╳BOSS </summary>
        Entry,
        /// <summary> 救援Request </summary>
        NoEntry,
        /// <summary> 討伐結果 </summary>
        Finished,
    }

    /// <summary>
    /// 黒の画面に出る文字の表記タイプ
    /// </summary>
    public enum NoEncountTextType
    {
        /// <summary>  遭遇できるBOSSがいない </summary>
        NoEncount,
        /// <summary>  遭遇できるが限界以下 </summary>
        Encount,
        /// <summary>  限界以上遭遇させようとしている </summary>
        MaxEncount,
        /// <summary>  イベント期間が終了させた状態 </summary>
        RaidEventClosed,
        /// <summary>  メッセージの表記が不要な状態 </summary>
        None,
    }

    /// <summary>
    /// ボスの種別
    /// </summary>
    public enum RaidBossType
    {
        /// <summary> 通常 </summary>
        Normal = 1,
        /// <summary> 強敵 </summary>
        Strong,
        /// <summary> レア </summary>
        Rare,
    }

    /// <summary>
    /// 各サーバーのリザルトステータス
    /// </summary>
    public enum ResultStatus
    {
        /// <summary> 挑戦可能 </summary>
        Exist = 1,
        /// <summary> 討伐済 </summary>
        Defeated,
        /// <summary> 脱出済 </summary>
        Escaped,
    }

    /// <summary>
    /// Layout values that SetScrollView writes to the scroll view: local position, clip offset,
    /// panel rect (center and size), and one height shared by the bar's foreground and background
    /// widgets.
    /// </summary>
    [Serializable]
    public class ScrollViewParam
    {
        public Vector3 transformParam;
        public Vector2 offset;
        public Vector2 center;
        public Vector2 size;
        public int barHeight;
    }

    #region スクロールタブ
    /// <summary>
    /// Holds the first and last rank shown by one tab.
    /// </summary>
    [Serializable]
    public class Tab
    {
        public int rankFirst;
        public int rankLast;
    }
    #endregion

    /// <summary>
    /// レイド情報
    /// </summary>
    [Serializable]
    public class RaidInfo
    {
        public string bossName;
        public int bossLevel;
        public int hp;
        public int maxHp;
        public string encountersName;
        public int numParticipants;
        public int attAssetId;
        public int iconAssetId;
        public RaidBossType type;
        /// <summary>
        /// ctime and escapeTime are copied onto each list item; escapeTime is what the
        /// remaining-time countdown subtracts the current time from.
        /// </summary>
        public DateTime ctime;
        public DateTime escapeTime;
        /// <summary>
        /// True places the item in the relief-request grid; false places it in the encounter grid.
        /// </summary>
        public bool isReliefRequest;
        public int isWin;
        /// <summary>
        /// Compared as an int against ResultStatus values; Defeated hides the HP gauge and, when
        /// items are forced to a finished state, shows the victory stamp.
        /// </summary>
        public int resultStatus;
        public Object response;
    }

    /// <summary>
    /// Enabled by StartAnimation to start the panel's tween.
    /// </summary>
    [SerializeField]
    public NGUIComponents.XIUITweenAnimator contentsPanel;

    // Tab
    [SerializeField]
    public MagicUIGroupEv001RankingTabList tabContainer;                // タブコンテナ

    // Info
    [SerializeField]
    public MagicUIGroupEv001RankingInfoList rankingContainer;           // ランキング情報登録用リストコンテナ

    // スクロールView
    [SerializeField]
    public MagicUIGroupEv002RaidListInfoList raidContainer;             // レイド情報登録用リストコンテナ

    /// <summary>
    /// Its scrView is reset after every list rebuild, and SetScrollView writes its panel geometry
    /// and bar heights.
    /// </summary>
    [SerializeField]
    public MagicUI.MagicUIScrollArrowController raidScrView;            // スクロールビュー

    // 情報登録用リストの要素のテンプレート オブジェクトデータとして保つ
    [SerializeField]
    public MagicUIGroupEv002RaidListInfo infoTemplate;                  // リスト要素テンプレート

    // 開催時間表記
    [SerializeField]
    public NGUIComponents.XIUIVisible timeLabelBase;                    // タイトル下開催時間表記

    // ランキング未ランクメッセージ
    [SerializeField]
    public NGUIComponents.XIUIVisible unrankContainer;

    // ラスト用
    [SerializeField]
    public MagicUIGroupEv001RankingInfo infoLast;                       // 貯蓄ランキング情報

    // プレイヤー用
    [SerializeField]
    public MagicUIGroupEv001RankingInfo infoPlayer;                     // 貯蓄ランキング情報

    // タブ選択カーソル(デフォルトで左)
    [SerializeField]
    public NGUIComponents.XIUIVisible tabCursolL;

    // タブ選択カーソル(デフォルトで右)
    [SerializeField]
    public NGUIComponents.XIUIVisible tabCursolR;

    // ページ選択カーソル(左)
    [SerializeField]
    public NGUIComponents.XIUIFrameButton pageCursolL;

    // ページ選択カーソル(右)
    [SerializeField]
    public NGUIComponents.XIUIFrameButton pageCursolR;

    // 下記操作する時用
    // タッチ不可パネル
    [SerializeField]
    public NGUIComponents.XIUIVisible touchDisablePanel;

    //---------------------------------
    // To series InfoForm
    [SerializeField]
    public UnityEngine.GameObject encounterRoot;

    /// <summary>
    /// Each grid's matching empty object is shown only when that grid has no children after a
    /// rebuild.
    /// </summary>
    [SerializeField]
    public UnityEngine.GameObject reliefRequestRoot;

    [SerializeField]
    public UIGrid encounterGrid;

    [SerializeField]
    public UIGrid reliefRequestGrid;

    [SerializeField]
    public UnityEngine.GameObject encounterEmpty;

    [SerializeField]
    public UnityEngine.GameObject reliefRequestEmpty;

    /// <summary>
    /// Repositioned after both grids so the two sections stack according to their new heights.
    /// </summary>
    [SerializeField]
    public UITable table;

    [SerializeField]
    private ScrollViewParam scrollViewNormal;

    [SerializeField]
    private ScrollViewParam scrollViewNoTab;

    /// <summary>
    /// The menu entry whose badge SetNoEntryBadge writes; when it is null, badge updates do
    /// nothing.
    /// </summary>
    [SerializeField]
    private MagicUIGroupEv002RaidListMenu noEntryHelpMenu;

    /// <summary>
    /// The menu currently shown, set by SetMenu; UpdateRemainingTime blanks time labels when it is
    /// Finished.
    /// </summary>
    private MenuSelect menuSelect;

    private const int TABGROUP = 4;

    /// <summary>
    /// Must hold at least as many entries as the list passed to Initialize, because entry i is used
    /// for menuSelectList[i].
    /// </summary>
    [SerializeField]
    private List<MagicUIGroupEv002RaidListMenu> mainMenuList;

    /// <summary>
    /// Indexed by the MenuSelect int value (Entry 0, NoEntry 1, Finished 2), so it needs at least
    /// three strings.
    /// </summary>
    [SerializeField]
    private List<string> menuTextList;

    [SerializeField]
    private UIGrid menuGrid;

    [SerializeField]
    public MagicUI.MagicUICentering lifeTimeContainer;

    [SerializeField]
    public NGUIComponents.XIUIText textLifeTime;

    [SerializeField]
    public NGUIComponents.XIUIText textLifeCount;

    /// <summary>
    /// Indexed by the NoEncountTextType int value; GetNoEncountTextType returns values 0 to 3, so
    /// at least four strings are needed.
    /// </summary>
    [TextArea]
    [SerializeField]
    private string[] EntryEncountText;

    [TextArea]
    [SerializeField]
    private string EntryHelpText;

    /// <summary>
    /// Same indexing rule as EntryEncountText, with at least four strings.
    /// </summary>
    [TextArea]
    [SerializeField]
    private string[] NoEntryEncountText;

    [TextArea]
    [SerializeField]
    private string NoEntryHelpText;

    [TextArea]
    [SerializeField]
    private string FinishEncountText;

    [TextArea]
    [SerializeField]
    private string FinishHelpText;

    /// <summary>
    /// With these values, a three-line message gets a height of 90 + 30 × 2 = 150, and its parent
    /// moves to y = -100 - (150 - 90) × 0.5 = -130.
    /// </summary>
    private const int minEmptyBgHeight = 90; // メッセージ表示などの背景画像の最小、つまり一行分の高さ
    private const int emptyBgLineHeight = 30; // メッセージ表示などの背景画像の、一行あたりの高さ
    private const int emptyBgSpace = 40; // メッセージ表示などの上下のスペース
    private const int defaultY = -100; // 表示部分の表示位置のデフォルト値

    [SerializeField]
    private UILabel encountEmptyLabel;

    [SerializeField]
    private UILabel helpEmptyLabel;

    [SerializeField]
    private UISprite encountEmptyBg;

    [SerializeField]
    private UISprite helpEmptyBg;

    [SerializeField]
    private UISprite toQuestButton;

    private List<Tab> tabList;

    private int numGroup;
    private int numGroupMax;

    private Action<MenuSelect> actMenu;
    private Action actReturn;
    private Action<int> actRaidBoss;
    private Action actToQuest;

    private const string enableToQuestButtonSpriteName = "btn07";

    private const string disableToQuestButtonSpriteName = "btn09";

    private Action onTapBtnLifePlus;

    /// <summary>
    /// Width of a full HP gauge. It is read from the template in Initialize, before any clone is
    /// resized, and each gauge is then scaled from it.
    /// </summary>
    private int maxGaugeWidth;

    /// <summary>
    /// Time of the last countdown refresh, used by Update to throttle refreshes to about once a
    /// second.
    /// </summary>
    private DateTime currentTimer;

    /// <summary>
    /// False while the Finished menu is shown; SetRaidData then forces every item into the disabled
    /// state.
    /// </summary>
    private bool isTouchable = true;

    private string[] separator = { "\n" };

    /// <summary>
    /// An encounter count at or above this value gives the MaxEncount text type.
    /// </summary>
    private const int MaxEncount = 3; // ワンゲージの最大参加個数

    /// <summary>
    /// Set only in Initialize, so the open or closed state is fixed until Initialize runs again.
    /// </summary>
    private bool isRaidEventOpen; // RaidEventが開いているか判断する

    // アニメーション処理を開始する時に呼ぶ
    public void StartAnimation()
    {
        // Undoes SetTouchDisable and starts the contents tween.
        this.touchDisablePanel.IsVisible = false;
        this.contentsPanel.enabled = true;
    }

    /// <summary>
    /// 生成
    /// </summary>
    public void Initialize(
        List<MenuSelect> menuSelectList,
        Action<MenuSelect> actMenu,
        Action<int> actRaidBoss,
        Action actToQuest,
        Action actLifePlus,
        Action actReturn)
    {
        this.actMenu = actMenu;
        this.actReturn = actReturn;
        this.actRaidBoss = actRaidBoss;
        this.actToQuest = actToQuest;
        this.onTapBtnLifePlus = actLifePlus;

        // *初期配置
        if (menuSelectList != null)
        {
            // Menu entries past menuSelectList.Count are left in whatever state the scene has
            // them.
            for (int i = 0; i < menuSelectList.Count; i++)
            {
                this.mainMenuList[i].gameObject.SetActive(true);
                this.mainMenuList[i].menuSelect = menuSelectList[i];
                // 入力があるとハイライトされてしまうため一度falseにしてOFF状態にする
                this.mainMenuList[i].frameButton.IsEnabled = false;
                this.mainMenuList[i].textMenuPressed.Text = this.menuTextList[(int)menuSelectList[i]];
                this.mainMenuList[i].frameButton.IsEnabled = true;
                this.mainMenuList[i].textMenuNormal.Text = this.menuTextList[(int)menuSelectList[i]];
            }
            // Lays out the buttons that were just activated.
            this.menuGrid.Reposition();
        }

        // ゲージの最大長さを記憶しておく
        this.maxGaugeWidth = this.infoTemplate.hpGauge.width;

        // Seeds the Update throttle so the first refresh comes about one second after setup.
        this.currentTimer = Magic.Time.GetCurrentTime();
        // A nonzero world id means a raid schedule is open.
        int openRaidMasterWorldId = RaidCheckStatusUtility.CheckRaidSchedule(true, false);
        this.isRaidEventOpen = openRaidMasterWorldId != 0;
    }

    /// <summary>
    /// 遭遇できるレイドボスの数を表示する
    /// 0:何も表示しない
    /// それ以上:バッジ表示
    /// </summary>
    /// <param name="count"> 遭遇できるレイドボス数 </param>
    public void SetNoEntryBadge(int count)
    {
        // Returns silently when the badge menu or its labels are not wired.
        if (this.noEntryHelpMenu == null)
            return;
        if (this.noEntryHelpMenu.textBadgeNormal == null || this.noEntryHelpMenu.textMenuPressed == null)
            return;
        
        var text = count.ToString();
        this.noEntryHelpMenu.textBadgePressed.Text = text;
        this.noEntryHelpMenu.textBadgeNormal.Text = text;

        // Hides the badge backgrounds (the labels' parents) when count is zero or negative.
        this.noEntryHelpMenu.textBadgeNormal.transform.parent.gameObject.SetActive(0 < count);
        this.noEntryHelpMenu.textBadgePressed.transform.parent.gameObject.SetActive(0 < count);
    }

    /// <summary>
    /// 遭遇個数からテキストの表記タイプを呼び出す
    /// </summary>
    [ContextMenu("Debug NoEncountType Output")]
    private void UnitTestNoEncountTextType()
    {
        // Editor-only check. With the event open it logs NoEncount, Encount, Encount, MaxEncount
        // for counts 0 to 3, then logs RaidEventClosed with the event closed, and finally restores
        // the real flag.
        bool backupIsOpen = this.isRaidEventOpen;
        // イベントが開催中のパターンを先に回す
        this.isRaidEventOpen = true;
        for (int i = 0; i <= MaxEncount; i++)
        {
            Debug.Log(GetNoEncountTextType(i));
        }
        this.isRaidEventOpen = false;
        Debug.Log(GetNoEncountTextType(0));
        this.isRaidEventOpen = backupIsOpen;
    }

    /// <summary>
    /// 遭遇個数からテキストの表記タイプを呼び出す
    /// </summary>
    /// <param name="encountCount"> 現時点で選択されているMenuの参加個数/請求個数</param>
    private NoEncountTextType GetNoEncountTextType(int encountCount)
    {
        // When the event is not open, the count is ignored and RaidEventClosed is returned.
        NoEncountTextType type = NoEncountTextType.RaidEventClosed;
        // そもそもイベント期間外
        if (this.isRaidEventOpen)
        {
            // Examples: 0 gives NoEncount, 2 gives Encount, and 3 or more gives MaxEncount.
            if (encountCount == 0)
                type = NoEncountTextType.NoEncount;
            else if (encountCount < MaxEncount)
                type = NoEncountTextType.Encount;
            else
                type = NoEncountTextType.MaxEncount;
        }

        return type;
    }

    /// <summary>
    /// メインメニューに組み込んだレイドボスリストを構成する
    /// </summary>
    public void SetRaid(
        MenuSelect menuSelect,
        List<RaidInfo> raidInfoList,
        int badgeCount,
        int encountEntryCount = default(int),
        int encountNoEntryCount = default(int))
    {
        // For Finished, the counts are summed; for example, 1 + 2 = 3 reaches MaxEncount.
        NoEncountTextType type = NoEncountTextType.NoEncount;
        // 0番目のインデックスは参加未確認=遭遇数は救援要請数
        if (menuSelect == MenuSelect.Entry)
            type = GetNoEncountTextType(encountNoEntryCount);
        //1番目のインデックスは救援要請を引いた＝遭遇数は参加個数
        else if(menuSelect == MenuSelect.NoEntry)
            type = GetNoEncountTextType(encountEntryCount);
        //その他は足し算
        else
            type = GetNoEncountTextType(encountEntryCount + encountNoEntryCount);

        // テキスト表記
        this.SetMenu(menuSelect, type);

        // A closed event blocks the quest button in the same way as reaching the encounter cap.
        bool isOverEncount = type == NoEncountTextType.MaxEncount || type == NoEncountTextType.RaidEventClosed;
        if (toQuestButton != null)
        {
            // 遭遇上限またはイベント期間外の時はクエストボタンを押せないように
            if (isOverEncount)
            {
                toQuestButton.spriteName = disableToQuestButtonSpriteName;
                // Disabling the Collider is what actually blocks taps; the sprite swap only
                // changes the look. The button must have a Collider attached.
                toQuestButton.GetComponent<Collider>().enabled = false;
            }
            else
            {
                toQuestButton.spriteName = enableToQuestButtonSpriteName;
                toQuestButton.GetComponent<Collider>().enabled = true;
            }
        }

        this.SetNoEntryBadge(badgeCount);

        // 中を生成
        this.raidContainer.gameObject.SetActive(true);
        // Relies on SetMenu above having already set menuSelect and isTouchable.
        this.SetRaidList(raidInfoList);
        // 残り時間が切れている場合は最初から非活性にしておく
        bool isEscaped;
        // Runs the same pass Update does, so items that have already expired are disabled at once
        // instead of up to a second later.
        foreach (MagicUIGroupEv002RaidListInfo item in this.raidContainer.list)
        {
            UpdateRemainingTime(item, out isEscaped);
            if (isEscaped)
                SetDisableListInfo(item, false);
        }
    }

    /// <summary>
    /// 各ScrollViewパラメータを適応させる
    /// </summary>
    private void SetScrollView(ScrollViewParam param)
    {
        // Applies one ScrollViewParam preset.
        this.raidScrView.scrView.transform.localPosition = param.transformParam;
        this.raidScrView.scrView.panel.clipOffset = param.offset;
        this.raidScrView.scrView.panel.SetRect(
            param.center.x,
            param.center.y,
            param.size.x,
            param.size.y);
        this.raidScrView.scrBar.foregroundWidget.height = param.barHeight;
        this.raidScrView.scrBar.backgroundWidget.height = param.barHeight;
    }

    /// <summary>
    /// テキスト本来の高さに、改行ごとの表示領域を足して返す
    /// </summary>
    private int GetEmptyBGHeight(string text)
    {
        string[] line;
        // Returns 90 for an empty or single-line string; for "a\nb" the split gives two pieces, so
        // the result is 90 + 30 = 120.
        line = text.Split( separator, System.StringSplitOptions.None );
        return minEmptyBgHeight + emptyBgLineHeight * ( line.Length - 1 );
    }

    /// <summary>
    /// Menu表記変更
    /// </summary>
    private void SetMenu(MenuSelect menuSelect, NoEncountTextType textType)
    {
        // フォーカスメニューのみ押せないように
        this.menuSelect = menuSelect;
        for (int i = 0; i < this.mainMenuList.Count; i++)
        {
            // Only the button for the menu now shown is disabled; every other menu button is
            // re-enabled.
            this.mainMenuList[i].frameButton.IsEnabled = (this.mainMenuList[i].menuSelect == menuSelect) ? false : true;
        }

        isTouchable = (this.menuSelect == MenuSelect.Finished) ? false : true;

        // The switch has no default, so any other value keeps the labels' previous text.
        switch (this.menuSelect)
        {
            case MenuSelect.Entry:
                encountEmptyLabel.text = this.EntryEncountText[(int)textType];
                helpEmptyLabel.text = this.EntryHelpText;
                break;

            case MenuSelect.NoEntry:
                encountEmptyLabel.text = this.NoEntryEncountText[(int)textType];
                helpEmptyLabel.text = this.NoEntryHelpText;
                break;

            case MenuSelect.Finished:
                encountEmptyLabel.text = this.FinishEncountText;
                helpEmptyLabel.text = this.FinishHelpText;
                break;
        }

        // メッセージの背景等の位置調整
        encountEmptyBg.height = GetEmptyBGHeight(encountEmptyLabel.text);
        Vector3 vect = encountEmptyBg.transform.parent.localPosition;
        // Shifts the background down by half its extra height over one line, so taller messages
        // grow downward from the default position.
        vect.y = defaultY - (encountEmptyBg.height - minEmptyBgHeight) * 0.5f;
        encountEmptyBg.transform.parent.localPosition = vect;
        helpEmptyBg.height = GetEmptyBGHeight(helpEmptyLabel.text);
        vect = helpEmptyBg.transform.parent.localPosition;
        vect.y = defaultY - (helpEmptyBg.height - minEmptyBgHeight) * 0.5f;
        helpEmptyBg.transform.parent.localPosition = vect;

        // Places the quest button relative to the message background's parent: with height 90 the
        // y offset is 45 - 125 = -80, and with height 150 it is -50. toQuestButton must be
        // assigned here, because it is used without a null check.
        toQuestButton.transform.localPosition = encountEmptyBg.transform.parent.localPosition + new Vector3( 0, encountEmptyBg.height * 0.5f - 125, 0 );
    }

    /// <summary>
    /// 討伐済み状態にする
    /// </summary>
    /// <param name="item">情報の固まり</param>
    /// <param name="enableVictoryStamp">討伐済みか退避済みか</param>
    private void SetDisableListInfo( MagicUIGroupEv002RaidListInfo item, bool enableVictoryStamp)
    {
        // 既に非活性になってたら何もしなくていい
        if (item.collider.enabled == false)
            return;
        // The collider state also acts as the "already disabled" flag checked above, so the stamp
        // is set only once per item.
        item.collider.enabled = false;
        item.defeatedStamp.gameObject.SetActive(true);
        // The stamp object is always activated, but its sprite shows only for a defeated boss; an
        // escaped boss gets the object with the sprite hidden.
        item.defeatedStamp.GetComponent<UISprite>().enabled = enableVictoryStamp;
    }

    /// <summary>
    /// Raidリストを追加してGrid更新
    /// </summary>
    /// <param name="raidInfoList">レイドリストのデータ</param>
    private void SetRaidList(List<RaidInfo> raidInfoList)
    {
        // Destroys the items from the previous build before adding new ones.
        this.ResetRaid();

        for (int i = 0; i < raidInfoList.Count; ++i)
        {
            // Clones the template; the template itself stays in the scene and keeps its full gauge
            // width.
            MagicUIGroupEv002RaidListInfo info = Instantiate(this.infoTemplate);
            info.gameObject.SetActive(true);

            if (raidInfoList[i].isReliefRequest)
                info.transform.SetParent(this.reliefRequestGrid.transform, false);
            else
                info.transform.SetParent(this.encounterGrid.transform, false);
            info.transform.localScale = Vector3.one;

            info.name = "raidInfo" + i;
            // numList is the index into raidInfoList that OnBtnRaidBoss passes back, so the caller
            // can look up the same entry.
            info.numList = i;

            this.SetRaidData(info, raidInfoList[i]);
            this.raidContainer.list.Add(info);
        }

        // Child counts are accurate here because ResetRaid detaches old items before destroying
        // them.
        this.reliefRequestEmpty.SetActive(this.reliefRequestGrid.transform.childCount == 0);
        this.encounterEmpty.SetActive(this.encounterGrid.transform.childCount == 0);

        if (!this.reliefRequestEmpty.activeSelf)
            this.reliefRequestGrid.Reposition();

        if (!this.encounterEmpty.activeSelf)
            this.encounterGrid.Reposition();

        this.table.Reposition();
        this.raidScrView.scrView.ResetPosition();
    }

    /// <summary>
    /// Returns the same value it writes to isEscaped. With the Finished menu the label is blanked
    /// and isEscaped stays false.
    /// </summary>
    private bool UpdateRemainingTime(MagicUIGroupEv002RaidListInfo item,out bool isEscaped)
    {
        isEscaped = false;
        if (this.menuSelect == MenuSelect.Finished)
        {
            item.textRemainingTime.Text = string.Empty;
        }
        else
        {
            TimeSpan remainingTime = item.escapeTime - Magic.Time.GetCurrentTime();

            // 残り時間が切れたら0表示で止める
            if (remainingTime.TotalSeconds < 0)
            {
                remainingTime = new TimeSpan(0);
                isEscaped = true;
            }
            // The string uses NGUI colour markup ([RRGGBBAA] … [-]). Only the Hours component is
            // printed, so a span of 25 hours displays as 01:00:00.
            item.textRemainingTime.Text = string.Format("[542B0AFF]あと [-][FF0000]{0:D2}:{1:D2}:{2:D2}[-]", 
                                                            remainingTime.Hours, remainingTime.Minutes, remainingTime.Seconds);
        }
        return isEscaped;
    }

    private void SetRaidData(MagicUIGroupEv002RaidListInfo item, RaidInfo data)
    {
        item.textBossName.Text         = data.bossName;
        item.textBossLevel.Text        = string.Format("Lv.{0}", data.bossLevel);
        item.textBossHP.Text           = string.Format("HP {0}/{1}", data.hp, data.maxHp);
        item.textEncountersName.Text = data.encountersName;
        item.textNumParticipants.Text = string.Format("{0}人", data.numParticipants);
        // 閲覧できない場合は強制的に決着状態に
        if(isTouchable == false)
            SetDisableListInfo(item, data.resultStatus == (int)ResultStatus.Defeated);

        item.ctime = data.ctime;
        item.escapeTime = data.escapeTime;

        // All highlight frames are cleared first, so Normal (or any type not listed) shows none of
        // them.
        item.strongBase.IsVisible  = false;
        item.strongFrame.IsVisible = false;
        item.rareBase.IsVisible    = false;
        item.rareFrame.IsVisible   = false;

        switch( data.type )
        {
        case RaidBossType.Strong:
            item.strongBase.IsVisible  = true;
            item.strongFrame.IsVisible = true;
            break;
        case RaidBossType.Rare:
            item.rareBase.IsVisible    = true;
            item.rareFrame.IsVisible   = true;
            break;
        }

        if (data.resultStatus == (int)ResultStatus.Defeated)
        {
            item.hpGauge.gameObject.SetActive(false);
        }
        else
        {
            item.hpGauge.gameObject.SetActive(true);

            // Clamp01 keeps the width between 0 and the full width; for example, hp 300 of 1200
            // gives a rate of 0.25 and a quarter-width gauge.
            float rate = Mathf.Clamp01((float)data.hp / (float)data.maxHp);
            item.hpGauge.width = (int)(this.maxGaugeWidth * rate);
        }

        item.chara.imgMdAtt.assetId = data.attAssetId;      

        item.chara.charaThumb.assetId = data.iconAssetId;
    }
    
    /// <summary>
    /// リストのデータとGridを全削除する
    /// </summary>
    private void ResetRaid()
    {
        for (int i = 0; i < this.raidContainer.list.Count; ++i)
        {
            // Destroy only takes effect at the end of the frame, so detaching first keeps
            // childCount in SetRaidList from counting old items during the same frame.
            this.raidContainer.list[i].gameObject.transform.parent = null;
            Destroy(this.raidContainer.list[i].gameObject);
        }

        this.raidContainer.list.Clear();

        this.raidScrView.scrView.ResetPosition();
    }
    
    /// <summary>
    /// 操作不可能にする
    /// </summary>
    public void SetTouchDisable()
    {
        this.touchDisablePanel.IsVisible = true;
    }
    /// <summary>
    /// 操作可能にする
    /// </summary>
    public void SetTouchAble()
    {
        this.touchDisablePanel.IsVisible = false;
    }

    /// <summary>
    /// ボタン群登録
    /// </summary>
    public void OnBtnReturn()
    {
        // The touch block goes up only when a callback exists, and only after it has run;
        // StartAnimation or SetTouchAble lifts it.
        if (this.actReturn != null)
        {
            this.actReturn();
            this.SetTouchDisable();
        }
    }

    public void OnBtnMenu(MagicUIGroupEv002RaidListMenu menu)
    {
        // The tapped button is disabled immediately, even with no callback; SetMenu later
        // re-enables the other buttons.
        menu.frameButton.IsEnabled = false;
        if (this.actMenu != null)
        {
            this.actMenu(menu.menuSelect);
        }
    }

    public void OnBtnRaidBoss(MagicUIGroupEv002RaidListInfo raidInfo)
    {
        if (this.actRaidBoss != null)
        {
            this.actRaidBoss(raidInfo.numList);
        }
    }

    // クエストボタン
    public void OnBtnToQuest()
    {
        if (this.actToQuest != null)
        {
            this.actToQuest();
            this.SetTouchDisable();
        }
    }

    public void OnTapBtnLifePlus()
    {
        if (this.onTapBtnLifePlus != null)
            this.onTapBtnLifePlus();
    }

    public void UpdateRankingEventLifeTime(string time)
    {
        // An empty string hides the whole lifetime container; anything else shows it.
        if (time == string.Empty)
        {
            this.lifeTimeContainer.gameObject.SetActive(false);
        }
        else
        {
            this.lifeTimeContainer.gameObject.SetActive(true);
            this.textLifeTime.Text = time;
        }
    }

    public void UpdateRankingEventLifeCount(string count)
    {
        this.textLifeCount.Text = count;
        // Re-centres the container because the text width changed.
        lifeTimeContainer.Centering();
    }

    private void Update()
    {
        // Returns early until at least one second has passed since the last refresh.
        if ((Magic.Time.GetCurrentTime() - this.currentTimer).TotalSeconds < 1.0)
            return;

        this.currentTimer = Magic.Time.GetCurrentTime();
        bool isEscaped;
        foreach (MagicUIGroupEv002RaidListInfo item in this.raidContainer.list)
        {
            UpdateRemainingTime(item,out isEscaped);
            if (isEscaped)
                SetDisableListInfo(item, false);
        }
    }
}
