/*
 * Checks ranking events the same way raids are checked: CheckRanking takes the world found by
 * CheckRankingSchedule, records its eventType, and asks CheckRankingCondition whether it can be
 * selected. The schedule scan takes the first ranking world whose chosen schedule contains the
 * current time, with no extra-schedule fallback. The condition is built from the world's stories
 * rather than from an event table. Each story leads to a quest, then its battle, then that
 * battle's open trigger. The world is selectable when any trigger needs nothing or names a quest
 * the player has cleared.
 */
using Magic;
using System.Collections.Generic;
using UnityEngine;
using Aries.Common;
using LANVETIALib;
using Time = Magic.Time;

/// <summary>ランキング情報表示のユーティリティ.</summary>
public static class RankingCheckStatusUtility
{
    /// <summary>
    /// ランキング開催状況確認
    /// </summary>
    /// <param name="eventType">eventType</param>
    /// <param name="isRankingBattleSchedule">ランキングバトルスケジュールを利用する場合はTrue, それ以外はFalse</param>
    /// 選択待機画面遷移時の場合はタイミングが「以下」ではないと選択できないため、ランキングバトルスケジュールではなくスケジュールで判断
    /// ただし、ランキング終了データ取得中にランキングバトル遷移してしまうと、各ロード処理後にランキング終了データにもかかわらず、
    /// ランキング中と判断してしまい、様々な処理がでたらめに処理されてしまう場合が存在するため、
    /// 終了データ取得中の場合はランキングバトルスケジュールにて判断する（タイミングの判定までやるため）
    /// <returns>
    /// 開催中かつ選択可能な場合はTrue
    /// </returns>
    public static bool CheckRanking(ref int eventType, bool isRankingBattleSchedule = true)
    {
        bool isRanking = false;
        int masterWorldId = CheckRankingSchedule(isRankingBattleSchedule);

        // eventType is written only when a ranking world is found; otherwise the caller's value
        // stays and the result is false.
        if (masterWorldId > 0)
        {
            eventType = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterWorld[masterWorldId].eventType;
            isRanking = CheckRankingCondition(masterWorldId);
        }

        return isRanking;
    }

    /// <summary>
    /// スケジュールからランキング開催中かどうか確認
    /// </summary>
    /// <param name="isRankingBattleSchedule">ランキングバトルスケジュールを利用する場合はTrue, それ以外はFalse</param>
    /// 選択待機画面遷移時の場合はタイミングが「以下」ではないと選択できないため、ランキングバトルスケジュールではなくスケジュールで判断
    /// ただし、ランキング終了データ取得中にランキングバトル遷移してしまうと、各ロード処理後にランキング終了データにもかかわらず、
    /// ランキング中と判断してしまい、様々な処理がでたらめに処理されてしまう場合が存在するため、
    /// 終了データ取得中の場合はランキングバトルスケジュールにて判断する（タイミングの判定までやるため）
    public static int CheckRankingSchedule(bool isRankingBattleSchedule = true)
    {
        int masterWorldId = 0;
        int scheduleId = 0;

        bool isTimeInSchedule = false;
        // Ranking worlds are tried in master order, and the first whose chosen schedule contains
        // the current time is returned. The schedule id must exist in the schedule master for its
        // time to be checked, and 0 means no match.
        foreach (MasterWorld.Param work in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.World.param)
        {
            if (work.eventType == (int)eRankingEventType.RANKING)
            {
                // The flag chooses between the world's event-start schedule id and its own
                // schedule id.
                if (isRankingBattleSchedule)
                {
                    scheduleId = work.eventStartMasterScheduleId;
                }
                else
                {
                    scheduleId = work.masterScheduleId;
                }

                foreach (MasterSchedule.Param param in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Schedule.param)
                {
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
            }
        }

        return masterWorldId;
    }

    /// <summary>
    /// ランキングが選択可能かどうかを判定する
    /// </summary>
    /// <param name="worldID">ワールドID</param>
    /// <returns>
    /// 条件が一つでも該当している場合はTrue
    /// </returns>
    public static bool CheckRankingCondition(int worldID)
    {
        bool isSelect = false;

        // 前ステージのマスターバトルID取得
        List<int> battleID = new List<int>();
        List<int> triggerType = new List<int>();
        List<int> triggerID = new List<int>();
        List<int> status = new List<int>();

        // Each story of the world adds at most one battle: the first quest with that story id,
        // then the first battle of that quest. Stories that lack either add nothing.
        List<MasterStory.Param> storyParams = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Story.param.FindAll(delegate(MasterStory.Param master)
        {
            return master.masterWorldId == worldID;
        });

        // An empty story list leaves every list empty, and the method then returns false.
        if (storyParams != null && !storyParams.IsEmpty())
        {
            foreach (var storyParamChild in storyParams)
            {
                if (storyParamChild == null) continue;

                MasterQuest.Param questParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Quest.param.Find(delegate (MasterQuest.Param master)
                {
                    return master.masterStoryId == storyParamChild.masterStoryId;
                });

                if (questParam != null)
                {
                    MasterBattle.Param bp = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Battle.param.Find(delegate(MasterBattle.Param master)
                    {
                        return master.masterQuestId == questParam.masterQuestId;
                    });

                    if (bp != null)
                    {
                        battleID.Add(bp.masterBattleId);
                    }
                }
            }
        }

        // 前ステージ挑戦条件取得
        for (int iCnt = 0; iCnt < battleID.Count; iCnt++)
        {
            // triggerType and triggerID are always added together, so their indexes stay aligned;
            // battles without a trigger row add nothing.
            if (battleID[iCnt] > 0)
            {
                MasterBattleOpenTrigger.Param param = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.BattleOpenTrigger.param.Find(delegate(MasterBattleOpenTrigger.Param master)
                {
                    return master.masterBattleId == battleID[iCnt];
                });

                if (param != null)
                {
                    triggerType.Add(param.triggerType);
                    triggerID.Add(param.triggerIntValue);
                }
            }
        }

        for (int iCnt = 0; iCnt < triggerID.Count; iCnt++)
        {
            if (triggerID[iCnt] < 0)
            {
                continue;
            }

            // status grows only for the three known trigger types, so its indexes need not match
            // triggerID; the final check only asks whether any entry passes. QuestClear and
            // AdventureClear add the quest of the referenced battle or adventure.
            if (triggerType[iCnt] == (int)BattleOpenTrigger.TriggerType.QuestClear)
            {
                MasterBattle.Param param = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Battle.param.Find(delegate(MasterBattle.Param master)
                {
                    return master.masterBattleId == triggerID[iCnt];
                });

                status.Add(param.masterQuestId);
            }
            else if (triggerType[iCnt] == (int)BattleOpenTrigger.TriggerType.AdventureClear)
            {
                MasterAdventure.Param param = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Adventure.param.Find(delegate(MasterAdventure.Param master)
                {
                    return master.masterAdventureId == triggerID[iCnt];
                });

                status.Add(param.masterQuestId);
            }
            else if (triggerType[iCnt] == (int)BattleOpenTrigger.TriggerType.None)
            {
                // A value of 0 means the stage has no requirement.
                status.Add(0);
            }
        }

        // Without stored quest states the method returns false, even when some entry has no
        // requirement.
        ResultDataQuestState[] questStateParam = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<ResultDataQuestState[]>();
        if (questStateParam == null)
        {
            return isSelect;
        }

        for (int iCnt = 0; iCnt < status.Count; iCnt++)
        {
            if (status[iCnt] < 0)
            {
                continue;
            }

            // An entry of 0 selects at once. Any other entry passes only when that quest is stored
            // with state CLEAR, and the first passing entry ends the scan.
            if (status[iCnt] == 0)
            {
                isSelect = true;
                break;
            }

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
}
