/*
 * Builds and caches the player's quest, story and world status lists from master tables and from
 * server state held in the memory data store. ConnectionTask runs the quest-list request, and on
 * success GetQuestData derives per-quest states. GetStoryStateList folds those into per-story
 * states, and GetWorldStateList folds those into per-world states; each list is saved through its
 * own model. GetQuestState, IsReleaseQuest, IsOpenBattle and IsOpenAdventure decide single quests
 * from trigger tables. The isLoaded flag, kept on the lazily created shared instance, lets later
 * ConnectionTask calls skip the request until ResetData clears it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;
using Magic;
using LANVETIALib;

public class QuestListDataStorage
{
    private static QuestListDataStorage instance;
    /// <summary>
    /// Becomes true only after a successful request or an explicit ResetData(true). A failed
    /// request leaves it false, so the next ConnectionTask asks the server again.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// Rebuilt by every GetQuestData run. It maps a key per difficulty-1 quest to "true" or
    /// "false". The getter hands out this same instance, so callers holding it see each rebuild.
    /// </summary>
    private Dictionary<string, string> _talksessionProcesserData
        = new Dictionary<string, string>();

    private QuestListDataStorage()
    {
    }

    public static QuestListDataStorage Instance
    {
        get
        {
            // The null check and assignment are not locked; the first caller creates the instance
            // and later callers reuse it.
            if (instance == null)
            {
                instance = new QuestListDataStorage();
            }
            return instance;
        }
    }

    public Dictionary<string, string> talksessionProcesserData
    {
        get { return _talksessionProcesserData; }
    }

    /// <summary>
    /// Null until UpdateItemList first runs; each run replaces it with a new dictionary rather than
    /// editing the old one.
    /// </summary>
    public Dictionary<int, BattleKeyItem> itemList
    {
        get;
        private set;
    }

    /// <summary>
    /// データを消します。
    /// 次回の呼び出し時に必ず取得し直します
    /// </summary>
    public void ResetData(bool isOverrideLoaded = false)
    {
        // The default false forces the next ConnectionTask to request again. Passing true marks
        // the data as loaded without any request, so the next call returns at once with whatever
        // lists were last built.
        isLoaded = isOverrideLoaded;
    }

    /// <summary>
    /// クエスト一覧の通信
    /// </summary>
    public void ConnectionTask(StateModule module, Action callBack)
    {
        // When cached, the callback runs synchronously and no loading icon is shown.
        if (isLoaded)
        {
            callBack();
            return;
        }
        module.ShowLoading(StateModule.IconLoadingLocation.RightBottom);

        ConnectionTaskRunner.Run(
            new QuestListTask(
                () =>
                {
                    // The quest, story, world and item lists are rebuilt before isLoaded is set
                    // and the callback runs, so the callback sees the freshly derived states.
                    module.HideLoading(StateModule.IconLoadingLocation.RightBottom);
                    GetQuestData();
                    UpdateItemList();
                    isLoaded = true;
                    callBack();
                }
                ,
                (PokkeResError error) =>
                {
                    // On error the icon is hidden, isLoaded stays false and callBack is not called
                    // from here.
                    module.HideLoading(StateModule.IconLoadingLocation.RightBottom);
                    MagicMsgPackDataAPI.DefaultOnLogicalErrorHandler(error);
                }));
    }

    /// <summary>
    /// クエストの状態一覧を作って、保存
    /// </summary>
    public void GetQuestData()
    {
        // One entry is produced per pair of a story-difficulty row and a quest of that story. A
        // quest therefore appears once for each difficulty row its story has. Because the quest
        // table is scanned in full per row, the cost is rows times quests.
        List<ResultDataQuestState> dataQuestStateList = new List<ResultDataQuestState>();

        //ストーリー一覧を回す
        foreach (MasterStoryDifficulty.Param masterStoryDifficulty in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.StoryDifficulty.param)
        {
            int masterStoryId = masterStoryDifficulty.masterStoryId;
            int difficultyType = masterStoryDifficulty.difficultyType;

            //クエストマスタを回す
            foreach (MasterQuest.Param masterQuest in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Quest.param)
            {
                if (masterQuest.masterStoryId != masterStoryId)
                {
                    continue;
                }

                int masterQuestId = masterQuest.masterQuestId;
                int questType = masterQuest.questType;

                // Starts from the clear/open state, where 9 means hidden. The schedule check below
                // may still override it.
                int state = GetQuestState(masterQuestId, questType, difficultyType);

                //解禁状態の取得
                int releaseState = 0;
                // A previously stored release state for this quest wins over re-evaluating
                // triggers. The first stored entry with a matching masterQuestId is used, whatever
                // its difficulty.
                DataQuestState[] questStates = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataQuestState[]>();
                DataQuestState questState = null;
                foreach(DataQuestState _questState in questStates)
                {
                    if (_questState.masterQuestId == masterQuestId)
                    {
                        questState = _questState;
                        break;
                    }
                }
                if (questState == null)
                {
                    //今まで一緒に登録出来なかった場合
                    if (IsReleaseQuest(masterQuestId))
                    {
                        releaseState = (int)ResultDataQuestState.ReleaseState.Open; //解禁済み
                    }
                    else {
                        releaseState = (int)ResultDataQuestState.ReleaseState.NotOpen; //未開放
                    };
                }
                else
                {
                    //以前の状態より取得
                    releaseState = questState.state;
                }

                //スケジュールの状態を反映させる
                int masterScheduleId = masterQuest.masterScheduleId;
                // A schedule id of 0 or less means unscheduled. Outside its schedule the quest is
                // forced to 9 whatever its clear state, while releaseState is left as computed.
                if (masterScheduleId > 0)
                {
                    MasterSchedule.Param masterSchedule = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[masterScheduleId];
                    if (!ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), masterSchedule))
                    {
                        state = 9; //非公開
                    }
                }

                {
                    //データの取得
                    ResultDataQuestState dataQuestState = new ResultDataQuestState
                    {
                        masterStoryId = masterStoryId,
                        difficultyType = difficultyType,
                        masterQuestId = masterQuestId,
                        questType=questType,
                        state = state,
                        releaseState = releaseState
                    };
                    dataQuestStateList.Add(dataQuestState);
                }

            }//foreach
        }//foreach

        //クエスト状態の保存
        new DataQuestStateModel().Save(dataQuestStateList.ToArray());
        //ワールドのステータス、章のステータスのデータを保存
        GetStoryStateList(dataQuestStateList);


        // Cleared first because Dictionary.Add throws when the key already exists, and the same
        // keys are produced on every run.
        talksessionProcesserData.Clear();
        foreach (var dataQuestState in dataQuestStateList)
        {
            // Only difficulty-1 entries feed the talk-session map; others are skipped.
            if (dataQuestState.difficultyType != 1)
            {
                continue;
            }

            // Zero-pads the id to eight digits, e.g. masterQuestId 1234 gives
            // "openMasterQuestId.00001234"; longer ids print in full.
            const string keyFormat = "openMasterQuestId.{0:00000000}";
            string key = string.Format(keyFormat, dataQuestState.masterQuestId);

            // Lowercased bool text, so the value is "false" or "true". Any state other than 9
            // counts as open, including cleared states.
            string value = false.ToString().ToLower();
            if (dataQuestState.state != 9)
            {
                value = true.ToString().ToLower();
            }
            talksessionProcesserData.Add(key, value);
        }
    }

    /// <summary>
    /// Returns 9 unless a master row matches. questType 1 looks up the battle table by quest id and
    /// difficulty; questType 2 looks up the adventure table by quest id only; other types stay 9. A
    /// server state for the matched row is returned unchanged. Without one, the open trigger
    /// decides between 0 and 9.
    /// </summary>
    public int GetQuestState(int masterQuestId, int questType, int difficultyType)
    {
        int state = 9; //非公開

        DataBattleState[] dataBattleStateList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataBattleState[]>();
        DataAdventureState[] dataAdventureStateList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataAdventureState[]>();

        MasterBattle.Param masterBattle = null;
        MasterAdventure.Param masterAdventure = null;
        DataBattleState dataBattleState = null;
        DataAdventureState dataAdventureState = null;

        switch (questType)
        {
            case 1://通常
                // Only the first matching battle row is used.
                foreach (MasterBattle.Param _masterBattle in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Battle.param)
                {
                    //バトルのQuestIdが同じの場合取得
                    if ((_masterBattle.masterQuestId == masterQuestId) && (_masterBattle.difficultyType == difficultyType))
                    {
                        masterBattle = _masterBattle;
                        break;
                    }
                }

                //バトルマスタがある場合
                if (masterBattle != null)
                {
                    int masterBattleId = masterBattle.masterBattleId;

                    //状態をサーバーから取得している場合、取得
                    foreach (DataBattleState _dataBattleState in dataBattleStateList)
                    {
                        if (_dataBattleState.masterBattleId == masterBattleId)
                        {
                            dataBattleState = _dataBattleState;
                            break;
                        }
                    }

                    // No server record yet, so the battle's open trigger decides.
                    if (dataBattleState == null)
                    {
                        //無ければトリガー判定
                        if (IsOpenBattle(masterBattleId, dataBattleStateList, dataAdventureStateList))
                        {
                            state = 0; //公開中
                        }
                        else
                        {
                            state = 9; //非公開
                        }
                    }
                    else
                    {
                        state = dataBattleState.state;
                    }
                }
                break;

            case 2://幻ノ迷宮専用
                // difficultyType is not checked here, so every difficulty of a questType 2 quest
                // gets the same state.
                foreach (MasterAdventure.Param _masterAdventure in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Adventure.param)
                {
                    //バトルのQuestIdが同じの場合取得
                    if ((_masterAdventure.masterQuestId == masterQuestId))
                    {
                        masterAdventure = _masterAdventure;
                        break;
                    }
                }

                //バトルマスタがある場合
                if (masterAdventure != null)
                {
                    int masterAdventureId = masterAdventure.masterAdventureId;

                    //状態をサーバーから取得している場合、取得
                    foreach (DataAdventureState _dataAdventureState in dataAdventureStateList)
                    {
                        if (_dataAdventureState.masterAdventureId == masterAdventureId)
                        {
                            dataAdventureState = _dataAdventureState;
                            break;
                        }
                    }

                    if (dataAdventureState == null)
                    {
                        //無ければトリガー判定
                        if (IsOpenAdventure(masterAdventureId, dataBattleStateList, dataAdventureStateList))
                        {
                            state = 0; //公開中
                        }
                        else
                        {
                            state = 9; //非公開
                        }
                    }
                    else
                    {
                        state = dataAdventureState.state;
                    }
                }
                break;

            default:
                break;
        }//switch
        return state;
    }

    /// <summary>
    /// 解禁可能かどうかの取得
    /// </summary>
    /// <param name="masterQuestId"></param>
    /// <returns></returns>
    public bool IsReleaseQuest(int masterQuestId)
    {
        // The quest is released when its satisfied trigger rows number at least its trigger rows;
        // no rows at all means released. Type 0 always counts. Type 1 counts when the target
        // character's relianceLevel reaches the value. Type 2 counts when tunerRank reaches the
        // value. Unknown types never count. Example: rows of type 0 and of type 2 needing rank 10,
        // with tunerRank 8, give clearCount 1 < 2, so the result is false.
        int clearCount = 0;     //クリア数
        List<MasterQuestReleaseTrigger.Param> triggerList = new List<MasterQuestReleaseTrigger.Param>();

        //指定クエストの解禁トリガーを回す
        foreach (MasterQuestReleaseTrigger.Param trigger in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.QuestReleaseTrigger.param)
        {
            if (trigger.masterQuestId == masterQuestId)
            {
                triggerList.Add(trigger);
            }
        }

        //存在しない場合
        if (triggerList.Count <= 0)
        {
            return true;
        }

        //解禁トリガーを回す
        for (int i = 0; i < triggerList.Count; i++)
        {
            int triggerType = triggerList[i].triggerType;
            int triggerTarget = triggerList[i].triggerTarget;
            int triggerIntValue = triggerList[i].triggerIntValue;

            switch (triggerType)
            {
                case 0://間欠でクリア
                    clearCount++;//条件無しの時はとりあえずクリア
                    break;
                case 1://キャラに寄好度でクリア
                    DataCharacter[] _dataCharacterList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataCharacter[]>();
                    foreach (DataCharacter _dataCharacter in _dataCharacterList)
                    {
                        //比較
                        if (_dataCharacter.masterCharacterId == triggerTarget && triggerIntValue <= _dataCharacter.relianceLevel)
                        {
                            {
                                clearCount++;
                                // Stops at the first matching character, so one trigger row adds
                                // at most 1.
                                break;
                            }
                        }
                    }
                    break;
                case 2://ユーザーランクでクリア
                    DataUserGame dataUserGame = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataUserGame>();
                    //比較
                    if (dataUserGame.tunerRank >= triggerIntValue)
                    {
                        clearCount++;
                    }
                    break;
                default:
                    break;
            }//switch
        }//for

        //クリア条件数が同じならtrueを返す
        if (triggerList.Count <= clearCount)
        {
            return true;
        }

        return false;
    }

   

    /// <summary>
    /// ストーリーのステータス情報を作成
    /// </summary>
    /// <param name="dataQuestStateList"></param>
    public void GetStoryStateList(List<ResultDataQuestState> dataQuestStateList)
    {
        //ストーリーのステータス情報リスト
        List<ResultDataStoryState> dataStoryStateList = new List<ResultDataStoryState>();

        // Ranks story states for merging: 0 is lowest (1), 1 is middle (2), 9 is highest (3).
        // These three keys are exactly the states the switch below and the schedule check can
        // produce, so lookups find a key.
        Dictionary<int, int> stateOrder = new Dictionary<int, int>();
        stateOrder[0] = 1; //OPEN
        stateOrder[9] = 3; //CLOSE
        stateOrder[1] = 2; //CLEAR
        

        //クエストのステータス情報リストを回して、ステータス情報リストを作成する
        foreach (var dataQuestState in dataQuestStateList)
        {
            //ストーリーマスタを回す
            foreach (var masterStory in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Story.param)
            {
                // Each story master row with this story id yields its own entry attempt.
                if (masterStory.masterStoryId != dataQuestState.masterStoryId)
                {
                    continue;
                }

                //StoryState設定
                int state = 0;
                // Quest state 0 maps to story state 9, quest states 1 and 2 map to 1, and anything
                // else, including 9, maps to 0.
                switch (dataQuestState.state)
                {
                    case 0:
                        state = 9;  //終了
                        break;

                    case 1:
                    case 2:
                        state = 1;  //挑戦中
                        break;

                    default:
                        state = 0;  //非表示
                        break;
                }

                //スケジュールの状態を反映させる
                if (masterStory.masterScheduleId > 0)
                {
                    // Outside the story's schedule the story is forced to 0, the lowest rank.
                    MasterSchedule.Param masterSchedule = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[masterStory.masterScheduleId];
                    if (!ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), masterSchedule))
                    {
                        state = 0; //非公開
                    }
                }

                // For difficulty-1 quests, a story already listed is not added again; its state is
                // only raised when the new state ranks higher. Example: existing 1 (rank 2) with
                // new 9 (rank 3) becomes 9, while existing 9 with new 0 stays 9. Entries from
                // other difficulties never merge and always add a new entry.
                bool skip = false;
                if (dataQuestState.difficultyType == 1)
                {
                    for (int i = 0; i < dataStoryStateList.Count; i++)
                    {
                        if (dataStoryStateList[i].masterStoryId == dataQuestState.masterStoryId)
                        {
                            skip = true;
                            if (stateOrder[dataStoryStateList[i].state] < stateOrder[state])
                            {
                                dataStoryStateList[i].state = state;
                                break;
                            }
                        }
                    }
                }
                if (!skip)
                {
                    //回数データを付加
                    DataStoryState dataStoryState = GetDataStoryState(masterStory);

                    ResultDataStoryState storyState = new ResultDataStoryState
                    {
                        masterWorldId = masterStory.masterWorldId,
                        masterStoryId = dataQuestState.masterStoryId,
                        state = state,
                        restChallengeCount = dataStoryState.restChallengeCount,
                        restChallengeCountUpdateTime = dataStoryState.restChallengeCountUpdateTime
                    };

                    dataStoryStateList.Add(storyState);
                }

            }//foreach
        }//foreach

        //章のステータスリスト保存
        new DataStoryStateModel().Save(dataStoryStateList.ToArray());

        //ワールドのステータスリストの取得
        GetWorldStateList(dataStoryStateList);
    }

    /// <summary>
    /// Exactly one open-trigger row must exist for the battle. No row returns false, and a second
    /// row logs an error and returns false.
    /// </summary>
    public bool IsOpenBattle(int masterBattleId, DataBattleState[] dataBattleStateList, DataAdventureState[] dataAdventureStateList)
    {
        //BattleOpenTriggerの取得
        MasterBattleOpenTrigger.Param masterBattleOpen = null;
        foreach (MasterBattleOpenTrigger.Param _masterBattleOpen in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.BattleOpenTrigger.param)
        {
            if (_masterBattleOpen.masterBattleId == masterBattleId)
            {
                if (masterBattleOpen != null)
                {
                    Debug.LogError(masterBattleId + "のトリガーが複数設定されてます。");
                    return false;
                }
                masterBattleOpen = _masterBattleOpen;
            }
        }

        if (masterBattleOpen == null)
        {
            return false;
        }

        return IsOpen(masterBattleOpen.triggerType, masterBattleOpen.triggerIntValue, masterBattleOpen.triggerStringValue, dataBattleStateList, dataAdventureStateList);
    }

    /// <summary>
    /// Same rule as IsOpenBattle, applied to the adventure open-trigger table.
    /// </summary>
    public bool IsOpenAdventure(int masterAdventureId, DataBattleState[] dataBattleStateList, DataAdventureState[] dataAdventureStateList)
    {
        //AdventureOpenTriggerの取得
        MasterAdventureOpenTrigger.Param masterAdventureOpen = null;
        foreach (MasterAdventureOpenTrigger.Param _masterAdventureOpen in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.AdventureOpenTrigger.param)
        {
            if (_masterAdventureOpen.masterAdventureId == masterAdventureId)
            {
                if (masterAdventureOpen != null)
                {
                    Debug.LogError(masterAdventureId + "のトリガーが複数設定されてます。");
                    return false;
                }
                masterAdventureOpen = _masterAdventureOpen;
            }
        }

        if (masterAdventureOpen == null)
        {
            return false;
        }

        return IsOpen(masterAdventureOpen.triggerType, masterAdventureOpen.triggerIntValue, masterAdventureOpen.triggerStringValue, dataBattleStateList, dataAdventureStateList);
    }

    /// <summary>
    /// Type 0 is always open. Types 1 and 2 need the battle or adventure with id triggerIntValue
    /// cleared. Types 5 and 6 need all or any of the comma-separated ids cleared. Any other type
    /// stays closed.
    /// </summary>
    private bool IsOpen(int triggerType, int triggerIntValue, string triggerStringValue, DataBattleState[] dataBattleStateList, DataAdventureState[] dataAdventureStateList)
    {
        bool isOpen = false;
        switch (triggerType)
        {
            case 0: //general
                isOpen = true;
                break;
            case 1: //Battle
                isOpen = IsClearBattle(triggerIntValue, dataBattleStateList);
                break;
            case 2: //Adventure
                isOpen = IsClearAdventure(triggerIntValue, dataAdventureStateList);
                break;
            case 5: //and
                isOpen = IsClearAnd(Aries.Client.NGUIComponents.TextUtility.CommaSeparatedToIntArray(triggerStringValue), dataBattleStateList, dataAdventureStateList);
                break;
            case 6: //or
                isOpen = IsClearOr(Aries.Client.NGUIComponents.TextUtility.CommaSeparatedToIntArray(triggerStringValue), dataBattleStateList, dataAdventureStateList);
                break;
        }
        return isOpen;
    }

    /// <summary>
    /// Each id passes if it is cleared either as a battle or as an adventure. An empty list returns
    /// true.
    /// </summary>
    private bool IsClearAnd(int[] masterIdList, DataBattleState[] dataBattleStateList, DataAdventureState[] dataAdventureStateList)
    {
        foreach (int masterId in masterIdList)
        {
            if (!IsClearBattle(masterId, dataBattleStateList) &&
                !IsClearAdventure(masterId, dataAdventureStateList))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// An empty list returns false; the first id cleared as a battle or an adventure returns true.
    /// </summary>
    private bool IsClearOr(int[] masterIdList, DataBattleState[] dataBattleStateList, DataAdventureState[] dataAdventureStateList)
    {
        foreach (int masterId in masterIdList)
        {
            if (IsClearBattle(masterId, dataBattleStateList) ||
                IsClearAdventure(masterId, dataAdventureStateList))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Cleared means state 1. A matching entry with another state does not stop the scan, so a
    /// later entry for the same id with state 1 still counts.
    /// </summary>
    private bool IsClearBattle(int masterBattleId, DataBattleState[] dataBattleStateList)
    {
        foreach (DataBattleState dataBattleState in dataBattleStateList)
        {
            if (dataBattleState.masterBattleId == masterBattleId)
            {
                if (dataBattleState.state == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private bool IsClearAdventure(int masterAdventureId, DataAdventureState[] dataAdventureStateList)
    {
        foreach (DataAdventureState dataAdventureState in dataAdventureStateList)
        {
            if (dataAdventureState.masterAdventureId == masterAdventureId)
            {
                if (dataAdventureState.state == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns a new object. Only story types 1 to 4 get counts; others keep count 0 and a default
    /// time. The count starts as the master challengeCount stamped now, and a stored record
    /// overrides it. If the schedule is current and the record's update time is not after the
    /// current period's opening, the count is reset to challengeCount. Example: a period opening at
    /// 1000 with an update at 900 resets; an update at 1100 keeps the stored count.
    /// </summary>
    public DataStoryState GetDataStoryState(MasterStory.Param masterStory)
    {
        DataStoryState[] dataStoryStateList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataStoryState[]>();

        DataStoryState dataStoryState = new DataStoryState();
        dataStoryState.masterStoryId = masterStory.masterStoryId;
        dataStoryState.restChallengeCount = 0;
        dataStoryState.restChallengeCountUpdateTime = default(DateTime);

        //回数無し
        if (masterStory.storyType != 1 && masterStory.storyType != 2 && masterStory.storyType != 3 && masterStory.storyType != 4)
        {
            //通常でない場合は初期値を返す
            return dataStoryState;
        }

        dataStoryState.restChallengeCount = masterStory.challengeCount;
        dataStoryState.restChallengeCountUpdateTime = Magic.Time.GetCurrentTime();

        // No stored records, so the master count stamped now is returned.
        if (dataStoryStateList == null || dataStoryStateList.Length <= 0)
        {
            return dataStoryState;
        }

        //ステータス情報のリストを回す
        foreach (DataStoryState _dataStoryState in dataStoryStateList)
        {
            if (_dataStoryState.masterStoryId == masterStory.masterStoryId)
            {
                dataStoryState.restChallengeCount = _dataStoryState.restChallengeCount;
                dataStoryState.restChallengeCountUpdateTime = _dataStoryState.restChallengeCountUpdateTime;
                break;
            }
        }

        //スケジュール無し
        if (masterStory.masterScheduleId <= 0)
        {
            return dataStoryState;
        }

        MasterSchedule.Param masterSchedule = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[masterStory.masterScheduleId];
        //開催時間外
        if (!ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), masterSchedule))
        {
            return dataStoryState;
        }

        //開始時間
        var updateUnixTime = ScheduleUtility.GetUnixTime(dataStoryState.restChallengeCountUpdateTime);
        //開催時間
        var periodOpenAt = ScheduleUtility.GetPeriodOpenAt(Magic.Time.GetCurrentTime(), masterSchedule);

        //開始している
        if (updateUnixTime > periodOpenAt)
        {
            return dataStoryState;
        }

        //開催中で
        //開始時間外の場合は、挑戦可能回数をリセットする
        dataStoryState.restChallengeCount = masterStory.challengeCount;
        dataStoryState.restChallengeCountUpdateTime = Magic.Time.GetCurrentTime();
        return dataStoryState;
    }

    /// <summary>
    /// ワールドのステータス情報リストの取得
    /// </summary>
    /// <param name="dataStoryStateList"></param>
    public void GetWorldStateList(List<ResultDataStoryState> dataStoryStateList)
    {
        // For each story entry, matching world rows give state 1 when the story state is nonzero
        // and 0 otherwise. A set adventure display trigger then makes the state depend on that
        // adventure being cleared. A set battle trigger is applied afterwards, so when both are
        // set the battle trigger alone decides. An inactive schedule forces 0.
        DataBattleState[] dataBattleStateList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataBattleState[]>();
        DataAdventureState[] dataAdventureStateList = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataAdventureState[]>();

        //ワールド情報リストを作ります
        List<ResultDataWorldState> worldStateList = new List<ResultDataWorldState>();
        // Declared outside the loops, but every path reassigns it before use, so no value leaks
        // between worlds.
        int state = 0;

        //章情報のリストを回す
        for (int i = 0; i < dataStoryStateList.Count; i++)
        {
            //ワールドマスタリストから、章に紐づくワールドマスタを取得
            int masterWorldId = dataStoryStateList[i].masterWorldId; //ワールドID取得
            int storyState = dataStoryStateList[i].state;//章Status取得
            foreach (MasterWorld.Param masterWorld in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.World.param)
            {
                if (masterWorld.masterWorldId == masterWorldId)
                {
                    //ステータス用意
                    int masterScheduleId = masterWorld.masterScheduleId;

                    //章のクリア状態を取得
                    switch (storyState)
                    {
                        case 0://非表示
                            state = 0;
                            break;
                        default:
                            state = 1;
                            break;
                    }

                    //迷宮用発見トリガー
                    if (masterWorld.displayTriggerMasterAdeventureId > 0)
                    {
                        state = 0;
                        foreach (DataAdventureState data in dataAdventureStateList)
                        {
                            if (data.masterAdventureId == masterWorld.displayTriggerMasterAdeventureId && data.state == 1)
                            {
                                state = 1;
                                break;
                            }
                        }
                    }

                    //戦闘用発見トリガー
                    if (masterWorld.displayTriggerMasterBattleId > 0)
                    {
                        state = 0;
                        foreach (DataBattleState data in dataBattleStateList)
                        {
                            if (data.masterBattleId == masterWorld.displayTriggerMasterBattleId && data.state == 1)
                            {
                                state = 1;
                                break;
                            }
                        }
                    }


                    //スケジュールの状態を反映させる
                    if (masterScheduleId > 0)
                    {
                        MasterSchedule.Param masterSchedule = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[masterScheduleId];
                        if (!ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), masterSchedule))
                        {
                            state = 0; //非公開
                        }
                    }

                    //既にこのワールドIDのデータがある場合
                    bool found = false;
                    // An existing world entry is only ever raised to 1, never lowered. A later
                    // story giving 0 leaves an earlier 1 in place.
                    for (int j = 0; j < worldStateList.Count; j++)
                    {
                        if (worldStateList[j].masterWorldId == masterWorldId)
                        {
                            found = true;
                            if (state == 1)
                            {
                                worldStateList[j].state = state;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        ResultDataWorldState worldState = new ResultDataWorldState
                        {
                            masterWorldId = masterWorldId,
                            state = state
                        };
                        worldStateList.Add(worldState);
                    }
                }
            }
        }

        //ワールドのステータス情報リスト保存
        new DataWorldStateModel().Save(worldStateList.ToArray());
    }

    public void UpdateItemList()
    {
        // The local array below shadows the property, hence the this. prefix. A null model leaves
        // the dictionary empty, and a repeated masterItemId keeps its last entry.
        this.itemList = new Dictionary<int, BattleKeyItem>();
        DataItem[] itemList
            = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataItem[]>(
                "GameRootDataItemList");
        if (itemList != null)
        {
            foreach (var item in itemList)
            {
                this.itemList[item.masterItemId] = new BattleKeyItem
                {
                    masterItemId = item.masterItemId,
                    num = item.num
                };
            }
        }
    }
}
