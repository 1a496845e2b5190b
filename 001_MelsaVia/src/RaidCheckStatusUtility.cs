/*
 * Answers raid questions from master data and the player's stored state: which raid world is
 * currently scheduled, whether it can be selected, when the current bonus time ends, and which
 * raid status icons to show. CheckRaid passes the world found by CheckRaidSchedule to
 * CheckRaidCondition. CheckRaidSchedule scans raid worlds for a schedule that contains the current
 * time and can fall back to CheckRaidExtraSchedule. CheckRaidCondition resolves each of the
 * world's battles to an open trigger and then to a quest that must be cleared. CheckRaidBonusTime
 * reuses CheckRaidSchedule and walks the bonus-time schedules. CheckRaidStatus stands apart and
 * only turns flags into active, positioned icons.
 */
using Magic;
using System.Collections.Generic;
using System;
using UnityEngine;
using Aries.Common;
using NGUIComponents;
using LANVETIALib;
using Time = Magic.Time;

/// <summary>レイド情報表示のユーティリティ.</summary>
public static class RaidCheckStatusUtility
{
    //========================================
    // レイドステータスフラグデータ
    //========================================
    /// <summary>
    /// レイドステータスフラグ
    /// </summary>
    [Flags]
    private enum RaidStatusFlags
    {
        /// <summary>
        /// なし
        /// </summary>
        RAID_ST_NONE = 0,
        /// <summary>
        /// エマージェンシー実行中
        /// </summary>
        RAID_ST_EMERGENCY = (1 << 0),
        /// <summary>
        /// ボーナスタイム実行中
        /// </summary>
        RAID_ST_BONUSTIME = (1 << 1),
        /// <summary>
        /// レア敵
        /// </summary>
        RAID_ST_RARE = (1 << 2),
        /// <summary>
        /// 大型敵
        /// </summary>
        RAID_ST_BIG = (1 << 3),
        /// <summary>
        /// 通常敵
        /// </summary>
        RAID_ST_NORMAL = (1 << 4),
        RAID_ST = RAID_ST_EMERGENCY | RAID_ST_NORMAL,
    }

    //========================================
    // レイドエネミーフラグデータ
    //========================================
    /// <summary>
    /// レイドエネミーフラグ
    /// </summary>
    [Flags]
    private enum RaidEnemyFLags
    {
        /// <summary>
        /// なし
        /// </summary>
        RAID_ENEMY_NONE = 0,
        /// <summary>
        /// 通常敵
        /// </summary>
        RAID_ENEMY_NORMAL = (1 << 0),
        /// <summary>
        /// 大型敵
        /// </summary>
        RAID_ENEMY_BIG = (1 << 1),
        /// <summary>
        /// レア敵
        /// </summary>
        RAID_ENEMY_RARE = (1 << 2),
        RAID_ENEMY = RAID_ENEMY_NORMAL | RAID_ENEMY_RARE,
    }

    //========================================
    // レイドアイコンFlagsデータ
    //========================================
    /// <summary>
    /// レイドアイコンフラグ
    /// </summary>
    private enum RaidIcon
    {
        /// <summary>
        /// なし
        /// </summary>
        RAID_ICON_NONE = 0,
        /// <summary>
        /// エマージェンシー実行中
        /// </summary>
        RAID_ICON_EMERGENCY,
        /// <summary>
        /// ボーナスタイム実行中
        /// </summary>
        RAID_ICON_BONUSTIME,
        /// <summary>
        /// レア敵
        /// </summary>
        RAID_ICON_RARE,
        /// <summary>
        /// 大型敵
        /// </summary>
        RAID_ICON_BIG,
        /// <summary>
        /// 通常敵
        /// </summary>
        RAID_ICON_NORMAL,
        /// <summary>
        /// 全部
        /// </summary>
        RAID_ICON,
    }

    //========================================
    // レイド状態確認 (表示用)
    //========================================
    /// <summary>
    /// レイド状態確認 (表示用)
    /// </summary>
    /// <param name="isRaidBonusTime">isRaidBonusTime</param>
    /// <param name="isRaidEmergency">isRaidEmergency</param>
    /// <param name="raidEnemy">raidEnemy</param>
    /// <param name="icon">icon</param>
    /// <param name="isHome">isHome</param>
    public static void CheckRaidStatus(bool isRaidBonusTime, bool isRaidEmergency, int raidEnemy, XIUIVisible[] icon, bool isHome = true)
    {
        // The bit order of these flags matters to the icon loop below: emergency is bit 0, bonus
        // time bit 1, rare bit 2, big bit 3 and normal bit 4, and bit i is shown on icon[i + 1],
        // which matches the RaidIcon values.
        RaidStatusFlags statusVisibleFlags = RaidStatusFlags.RAID_ST_NONE;
        if (isRaidBonusTime)
        {
            statusVisibleFlags |= RaidStatusFlags.RAID_ST_BONUSTIME;
        }
        if (isRaidEmergency)
        {
            statusVisibleFlags |= RaidStatusFlags.RAID_ST_EMERGENCY;
        }

        // エネミー情報フラグ
        RaidEnemyFLags enemyInfoFlags = RaidEnemyFLags.RAID_ENEMY_NONE;
        // raidEnemy is read as a raw RaidEnemyFLags mask (normal 1, big 2, rare 4). Its bits are
        // in a different order from the status flags, so each bit is translated below rather than
        // copied; for example, raidEnemy 5 sets normal and rare, which become status bits 16 and
        // 4.
        enemyInfoFlags = (RaidEnemyFLags)((int)enemyInfoFlags | raidEnemy);

        // エネミーフラグチェック
        if ((enemyInfoFlags & RaidEnemyFLags.RAID_ENEMY_NORMAL) != 0)
        {
            statusVisibleFlags |= RaidStatusFlags.RAID_ST_NORMAL;
        }
        if ((enemyInfoFlags & RaidEnemyFLags.RAID_ENEMY_BIG) != 0)
        {
            statusVisibleFlags |= RaidStatusFlags.RAID_ST_BIG;
        }
        if ((enemyInfoFlags & RaidEnemyFLags.RAID_ENEMY_RARE) != 0)
        {
            statusVisibleFlags |= RaidStatusFlags.RAID_ST_RARE;
        }

        // 表示フラグ挿入用
        int visiblePos = 0;
        // This is the running x offset for the next icon when not on home. The emergency icon's
        // width seeds it, and each bonus-time or rare icon adds its own width.
        float adjustPos = 0.0f;

        // ループ終了フラグ
        bool isLoopBreak = false;

        // Bits are walked from the lowest, so emergency has priority. On home only the first
        // active flag is shown; off home the loop also stops after the big-enemy icon. Icons whose
        // flag is off are not touched here, because the method only ever activates icons.
        for (int i = 0; i < icon.Length; ++i)
        {
            // shiftで１，２，４，８，１６ビットずつずらしながらフラグチェック
            visiblePos = (1 << i);

            // フラグがONだったら表示
            if (((int)statusVisibleFlags & visiblePos) != 0 && icon != null && icon[i + 1] != null)
            {
                icon[i + 1].gameObject.SetActive(true);

                // ホームは一つだけ表示
                if (isHome)
                {
                    // Home shows a single icon, chosen by the lowest set bit, and nothing is
                    // repositioned.
                    isLoopBreak = true;
                }
                else
                {
                    // 位置調整
                    Vector3 adjustPosition = icon[i + 1].gameObject.transform.localPosition;

                    // エマージェンシーだったら
                    if ((i + 1) == (int)RaidIcon.RAID_ICON_EMERGENCY)
                    {
                        // The emergency icon keeps its own position; only its width sets the
                        // starting offset for the icons after it.
                        UIWidget widget = icon[i + 1].GetComponent<UIWidget>();
                        adjustPos = widget.width;
                    }

                    // ボーナスタイムかレア敵だったら
                    if ((i + 1) == (int)RaidIcon.RAID_ICON_BONUSTIME ||
                        (i + 1) == (int)RaidIcon.RAID_ICON_RARE)
                    {
                        // Bonus-time and rare icons are placed at the current offset and then push
                        // it right by their width. For example, with emergency width 40 and bonus
                        // width 30, the bonus icon gets x = 40, the offset becomes 70, and a
                        // following rare icon gets x = 70.
                        adjustPosition.x = adjustPos;
                        UIWidget widget = icon[i + 1].GetComponent<UIWidget>();
                        adjustPos += widget.width;
                    }

                    // 大型だったら
                    if ((i + 1) == (int)RaidIcon.RAID_ICON_BIG ||
                        (i + 1) == (int)RaidIcon.RAID_ICON_NORMAL)
                    {
                        // Big and normal icons are placed at the offset but do not extend it,
                        // because the stop after big means at most one of them is shown.
                        adjustPosition.x = adjustPos;
                    }

                    // Only x changes; y and z keep the values read from the icon's current local
                    // position.
                    icon[i + 1].gameObject.transform.localPosition = adjustPosition;

                    // 大型敵だったら処理終了
                    if ((i + 1) == (int)RaidIcon.RAID_ICON_BIG)
                    {
                        isLoopBreak = true;
                    }
                }
            }

            // ホームの場合は何か一つでも該当したら処理を抜ける
            if (isLoopBreak)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Returns the list index of the first entry whose masterWorldId equals worldId, skipping null
    /// entries. A null list or no match also returns 0, the same result as a match at index 0.
    /// </summary>
    public static int CheckMoveToRaidWorld(List<MasterWorld.Param> data, int worldId)
    {
        int index = 0;

        if (data != null)
        {
            for (int i = 0; i < data.Count; ++i)
            {
                if (data[i] != null && data[i].masterWorldId == worldId)
                {
                    index = i;
                    break;
                }
            }
        }

        return index;
    }

    /// <summary>
    /// レイド開催状況確認
    /// </summary>
    /// <param name="eventType">eventType</param>
    /// <param name="isRaidBattleSchedule">レイドバトルスケジュールを利用する場合はTrue, それ以外はFalse</param>
    /// 選択待機画面遷移時の場合はタイミングが「以下」ではないと選択できないため、レイドバトルスケジュールではなくスケジュールで判断
    /// ただし、レイド終了データ取得中にレイドバトル遷移してしまうと、各ロード処理後にレイド終了データにもかかわらず、
    /// レイド中と判断してしまい、様々な処理がでたらめに処理されてしまう場合が存在するため、
    /// 終了データ取得中の場合はレイドバトルスケジュールにて判断する（タイミングの判定までやるため）
    /// <param name="isRaidBattleScheduleExtra">臨時スケジュール参照を利用する場合はTrue, それ以外はFalse</param>
    /// <returns>
    /// 開催中かつ選択可能な場合はTrue
    /// </returns>
    public static bool CheckRaid(ref int eventType, bool isRaidBattleSchedule = true, bool isRaidBattleScheduleExtra = false)
    {
        bool isRaid = false;
        int masterWorldId = CheckRaidSchedule(isRaidBattleSchedule, isRaidBattleScheduleExtra);

        // eventType is written only when a raid world is found; otherwise the caller's value is
        // left unchanged and the result is false.
        if (masterWorldId > 0)
        {
            // The world master is indexed here by masterWorldId, while the schedule scan walked
            // the World.param list.
            eventType = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterWorld[masterWorldId].eventType;
            isRaid = CheckRaidCondition(masterWorldId);
        }

        return isRaid;
    }

    /// <summary>
    /// スケジュールからレイド開催中かどうか確認
    /// </summary>
    /// <param name="isRaidBattleSchedule">レイドバトルスケジュールを利用する場合はTrue, それ以外はFalse</param>
    /// 選択待機画面遷移時の場合はタイミングが「以下」ではないと選択できないため、レイドバトルスケジュールではなくスケジュールで判断
    /// ただし、レイド終了データ取得中にレイドバトル遷移してしまうと、各ロード処理後にレイド終了データにもかかわらず、
    /// レイド中と判断してしまい、様々な処理がでたらめに処理されてしまう場合が存在するため、
    /// 終了データ取得中の場合はレイドバトルスケジュールにて判断する（タイミングの判定までやるため）
    /// <param name="isRaidBattleScheduleExtra">臨時スケジュール参照を利用する場合はTrue, それ以外はFalse</param>
    public static int CheckRaidSchedule(bool isRaidBattleSchedule = true, bool isRaidBattleScheduleExtra = false)
    {
        int masterWorldId = 0;
        int scheduleId = 0;

        bool isTimeInSchedule = false;
        // Raid worlds are tried in master order, and the first one whose chosen schedule contains
        // the current time wins; 0 means none did.
        foreach (MasterWorld.Param work in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.World.param)
        {
            if (work.eventType == (int)eRankingEventType.RAID)
            {
                // The flag chooses which of the world's two schedule ids is tested: the
                // event-start one or the world's own.
                if (isRaidBattleSchedule)
                {
                    scheduleId = work.eventStartMasterScheduleId;
                }
                else
                {
                    scheduleId = work.masterScheduleId;
                }

                foreach (MasterSchedule.Param param in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Schedule.param)
                {
                    // The time check runs only when the id exists in the schedule master, so a
                    // world whose schedule id is absent there is never matched by this loop.
                    if (scheduleId == param.masterScheduleId)
                    {
                        isTimeInSchedule = ScheduleUtility.IsTimeInSchedule(Time.GetCurrentTime(), scheduleId);
                        if (isTimeInSchedule)
                        {
                            masterWorldId = work.masterWorldId;
                            break;
                        }
                    }
                }

                if (masterWorldId > 0)
                {
                    break;
                }

                // A world's extra schedule is tried right after its main check fails, so an
                // earlier world's extra schedule wins over a later world's main schedule.
                if (isRaidBattleScheduleExtra)
                {
                    masterWorldId = CheckRaidExtraSchedule(work);
                    if (masterWorldId > 0)
                    {
                        break;
                    }
                }
            }
        }

        return masterWorldId;
    }

    /// <summary>
    /// 臨時スケジュールからレイド開催中かどうか確認
    /// </summary>
    /// <param name="masterWorld">ワールドのマスター</param>
    public static int CheckRaidExtraSchedule(MasterWorld.Param masterWorld)
    {
        int masterWorldId = 0;

        bool isTimeInSchedule = false;
        foreach (MasterSchedule.Param param in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Schedule.param)
        {
            // This always tests the world's masterScheduleId, whichever id CheckRaidSchedule used
            // for its main check.
            if (masterWorld.masterScheduleId == param.masterScheduleId)
            {
                isTimeInSchedule = ScheduleUtility.IsTimeInSchedule(Time.GetCurrentTime(), masterWorld.masterScheduleId);
                if (isTimeInSchedule)
                {
                    masterWorldId = masterWorld.masterWorldId;
                    break;
                }
            }
        }

        // Even with an in-time schedule, the world counts only when the stored DataRaid model
        // exists and its isRaidBoss is above 0; a missing model returns 0 at once.
        DataRaid dataRaid = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataRaid>();
        if (dataRaid == null)
        {
            return 0;
        }

        if (masterWorldId <= 0 ||
            dataRaid.isRaidBoss <= 0)
        {
            masterWorldId = 0;
        }

        return masterWorldId;
    }

    /// <summary>
    /// レイドが選択可能かどうかを判定する
    /// </summary>
    /// <param name="worldID">ワールドID</param>
    /// <returns>
    /// 条件が一つでも該当している場合はTrue
    /// </returns>
    public static bool CheckRaidCondition(int worldID)
    {
        bool isSelect = false;

        // There is one slot per eRankingBattleTime entry. A value of -1 marks a slot with no
        // battle, trigger or requirement, and later loops skip such slots.
        int[] battleID = new int[(int)eRankingBattleTime.RANKING_BATTLE_MAX];
        int[] triggerType = new int[(int)eRankingBattleTime.RANKING_BATTLE_MAX];
        int[] triggerID = new int[(int)eRankingBattleTime.RANKING_BATTLE_MAX];
        int[] status = new int[(int)eRankingBattleTime.RANKING_BATTLE_MAX];

        for (int iCnt = 0; iCnt < status.Length; iCnt++)
        {
            battleID[iCnt] = -1;
            triggerType[iCnt] = -1;
            triggerID[iCnt] = -1;
            status[iCnt] = -1;
        }

        // ワールド情報取得
        MasterEventRaid.Param eventRaidParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventRaid.param.Find(delegate(MasterEventRaid.Param master)
        {
            return master.masterWorldId == worldID;
        });

        if (eventRaidParam != null)
        {
            // Only the normal, strong and rare slots get battle ids, and any other slot keeps -1.
            // A world without an EventRaid row leaves every slot at -1, so the method returns
            // false.
            battleID[(int)eRankingBattleTime.RANKING_BATTLE_NMAL] = eventRaidParam.normalMasterBattleId;
            battleID[(int)eRankingBattleTime.RANKING_BATTLE_STRONG] = eventRaidParam.strongMasterBattleId;
            battleID[(int)eRankingBattleTime.RANKING_BATTLE_RARE] = eventRaidParam.rareMasterBattleId;

            for (int iCnt = 0; iCnt < battleID.Length; iCnt++)
            {
                // Ids of 0 or less mean the slot has no battle. The trigger's triggerIntValue is
                // kept as the id to resolve below, and what it refers to depends on triggerType.
                if (battleID[iCnt] > 0)
                {
                    MasterBattleOpenTrigger.Param battleTriggerParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.BattleOpenTrigger.param.Find(delegate(MasterBattleOpenTrigger.Param master)
                    {
                        return master.masterBattleId == battleID[iCnt];
                    });

                    if (battleTriggerParam != null)
                    {
                        triggerType[iCnt] = battleTriggerParam.triggerType;
                        triggerID[iCnt] = battleTriggerParam.triggerIntValue;
                    }
                }
            }
        }

        for (int iCnt = 0; iCnt < triggerID.Length; iCnt++)
        {
            if (triggerID[iCnt] < 0)
            {
                continue;
            }

            // status receives the quest that must be cleared. For QuestClear the trigger value is
            // a battle id and that battle's quest is used; for AdventureClear it is an adventure
            // id and that adventure's quest is used; None gives 0, meaning no requirement. Other
            // trigger types leave -1.
            if (triggerType[iCnt] == (int)BattleOpenTrigger.TriggerType.QuestClear)
            {
                MasterBattle.Param param = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Battle.param.Find(delegate(MasterBattle.Param master)
                {
                    return master.masterBattleId == triggerID[iCnt];
                });

                status[iCnt] = param.masterQuestId;
            }
            else if (triggerType[iCnt] == (int)BattleOpenTrigger.TriggerType.AdventureClear)
            {
                MasterAdventure.Param param = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Adventure.param.Find(delegate(MasterAdventure.Param master)
                {
                    return master.masterAdventureId == triggerID[iCnt];
                });

                status[iCnt] = param.masterQuestId;
            }
            else if (triggerType[iCnt] == (int)BattleOpenTrigger.TriggerType.None)
            {
                status[iCnt] = 0;
            }
        }

        // Without stored quest states the method returns false, even when a slot has no
        // requirement.
        ResultDataQuestState[] questStateParam = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<ResultDataQuestState[]>();
        if (questStateParam == null)
        {
            return isSelect;
        }

        for (int iCnt = 0; iCnt < status.Length; iCnt++)
        {
            if (status[iCnt] < 0)
            {
                continue;
            }

            // Any slot with no requirement makes the raid selectable at once.
            if (status[iCnt] == 0)
            {
                isSelect = true;
                break;
            }

            // Otherwise a slot passes when the player's state for that quest is CLEAR. For
            // example, status {1201, -1, 0} returns true whether or not quest 1201 is cleared,
            // while {1201, -1, -1} returns true only if 1201 is stored as CLEAR.
            for (int jCnt = 0; jCnt < questStateParam.Length; jCnt++)
            {
                if (status[iCnt] == questStateParam[jCnt].masterQuestId &&
                    questStateParam[jCnt].state == (int)eQuestState.CLEAR)
                {
                    isSelect = true;
                    break;
                }
            }

            if (isSelect)
            {
                break;
            }
        }

        return isSelect;
    }

    /// <summary>
    /// ボーナスタイムのフィーバー終了時間を取得する
    /// </summary>
    /// <returns>
    /// 現在時刻が終了判定中の場合はその時間を返却
    /// </returns>
    public static DateTime CheckRaidBonusTime()
    {
        // The result stays at its default value, equal to DateTime.MinValue, when no raid is
        // scheduled or when no bonus window contains the current time.
        DateTime feverEndDate = new DateTime();
        bool isBonusTime = false;

        // The current raid world is found through the battle schedule, without the extra-schedule
        // fallback.
        int masterWorldID = CheckRaidSchedule(true, false);
        if (masterWorldID != 0)
        {
            List<int> bonusTimeScheduleIDList = new List<int>();

            // EventRaidマスターから取得
            MasterEventRaid.Param masterEventRaid = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventRaid.param.Find(delegate(MasterEventRaid.Param master)
            {
                return master.masterWorldId == masterWorldID;
            });
            // bonusTimeScedule is a schedule id in the schedule master.
            int bonusTimeID = masterEventRaid.bonusTimeScedule;

            MasterSchedule.Param masterSchedule;

            // Scheduleマスターからスケジュールを取得
            masterSchedule = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Schedule.param.Find(delegate(MasterSchedule.Param master)
            {
                return master.masterScheduleId == bonusTimeID;
            });

            string schedules = masterSchedule.multipleScheduleIds;
            // A non-empty multipleScheduleIds is a comma-separated list of schedule ids that
            // replaces the bonus schedule itself. Each entry goes through int.Parse, so a
            // non-numeric entry throws FormatException.
            if (schedules != String.Empty)
            {
                // スケジュールが複数の場合、配列に設定
                string[] settings = schedules.Split(',');
                for (int i = 0; i < settings.Length; i++)
                {
                    bonusTimeScheduleIDList.Add(int.Parse(settings[i]));
                }
            }
            else
            {
                bonusTimeScheduleIDList.Add(bonusTimeID);
            }

            DateTime currentTime = Time.GetCurrentTime();
            DateTime checkStartTime = DateTime.MinValue;
            DateTime checkEndTime = DateTime.MinValue;

            for (int iCnt = 0; iCnt < bonusTimeScheduleIDList.Count; iCnt++)
            {
                // Schedule ids of 0 or less are skipped.
                if (bonusTimeScheduleIDList[iCnt] <= 0)
                {
                    continue;
                }

                // Scheduleマスターからスケジュールを取得
                masterSchedule = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Schedule.param.Find(delegate(MasterSchedule.Param master)
                {
                    return master.masterScheduleId == bonusTimeScheduleIDList[iCnt];
                });

                // A non-zero period means repeating windows inside the schedule. Window k opens at
                // openAt plus k × interval hours and ends period hours minus one second later,
                // with both ends inclusive. For example, period 2 and interval 6 give openAt to
                // openAt+7199 s, then openAt+21600 to openAt+28799 s, and so on.
                if (masterSchedule.period != 0)
                {
                    int iCount = 0;

                    while (true)
                    {
                        // openAt and closeAt hold Unix times in seconds as strings, and the window
                        // arithmetic below adds seconds to them.
                        DateTime scheduleOpenAt = ScheduleUtility.FromUnixTime((long)Convert.ToDouble(masterSchedule.openAt));
                        DateTime scheduleCloseAt = ScheduleUtility.FromUnixTime((long)Convert.ToDouble(masterSchedule.closeAt));

                        int limitTime = (int)(3600 * masterSchedule.period) - 1;
                        int calcTime = (3600 * iCount) * masterSchedule.interval;
                        long startTime = long.Parse(masterSchedule.openAt) + calcTime;
                        checkStartTime = ScheduleUtility.FromUnixTime(startTime);
                        long endTime = long.Parse(masterSchedule.openAt) + (limitTime + calcTime);
                        checkEndTime = ScheduleUtility.FromUnixTime(endTime);

                        // The current time is read again on each pass.
                        currentTime = Time.GetCurrentTime();
                        if (checkStartTime <= currentTime && currentTime <= checkEndTime)
                        {
                            feverEndDate = checkEndTime;
                            isBonusTime = true;
                            break;
                        }

                        // ボーナスタイム終了時間がスケジュール終了時間になった場合終了
                        if (scheduleCloseAt <= checkEndTime)
                        {
                            break;
                        }

                        iCount++;
                    }
                }
                else
                {
                    // With period 0 the whole schedule is a single window, and its close time is
                    // the result.
                    DateTime scheduleOpenAt = ScheduleUtility.FromUnixTime((long)Convert.ToDouble(masterSchedule.openAt));
                    DateTime scheduleCloseAt = ScheduleUtility.FromUnixTime((long)Convert.ToDouble(masterSchedule.closeAt));
                    currentTime = Time.GetCurrentTime();

                    if (scheduleOpenAt <= currentTime && currentTime <= scheduleCloseAt)
                    {
                        feverEndDate = scheduleCloseAt;
                        isBonusTime = true;
                        break;
                    }
                }

                // The first schedule id, in list order, whose window contains the current time
                // wins.
                if (isBonusTime)
                {
                    break;
                }
            }
        }

        return feverEndDate;
    }
}
