/*
 * Works out event bonus points for dresses from the master data held by MasterLoader. The open
 * checks narrow in stages: open worlds give open stories, open stories give open quests, and open
 * quests give the event-limited dress rows. Each stage calls the one before it and reads the
 * current time again. CheckTotalBonusPoint matches each owned dress against those rows and totals
 * the points per character through CheckCharacterID and CheckBonusPoint. The second
 * CheckBonusPoint overload skips the open checks and matches a dress to a battle directly. No
 * state is kept between calls, so every result is rebuilt from the master tables.
 */
using UnityEngine;
using System.Collections.Generic;
using LANVETIALib;

public static class BonusPointUtility
{
	/// <summary>
	/// 開催中のワールドを取得する.
	/// </summary>
    public static List<MasterWorld.Param> CheckOpenWorld()
    {
        List<MasterWorld.Param> worldList = new List<MasterWorld.Param>();
        // A world is kept only when a schedule row with its masterScheduleId exists and the
        // current time falls inside the schedule chosen below.
        foreach (MasterWorld.Param masterWorld in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.World.param)
        {
            MasterSchedule.Param target = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Schedule.param.Find(
                delegate(MasterSchedule.Param master)
                {
					return master.masterScheduleId == masterWorld.masterScheduleId;
				});
            if (target != null)
            {
                bool isOpen = false;
                // SCHEDULE and MAIN_STORY worlds are judged by eventStartMasterScheduleId, while
                // every other event type is judged by masterScheduleId itself.
                if (masterWorld.eventType == (int)MasterWorld.EventType.SCHEDULE ||
                    masterWorld.eventType == (int)MasterWorld.EventType.MAIN_STORY)
                {
                    isOpen = ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), masterWorld.eventStartMasterScheduleId);
                }
                else
                {
                    isOpen = ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), masterWorld.masterScheduleId);
                }

                // 開催期間であれば
                if (isOpen)
                {
                    worldList.Add(masterWorld);
                }
            }
        }

        return worldList;
    }

	/// <summary>
	/// 開催中のストーリーを取得する.
	/// </summary>
    public static List<MasterStory.Param> CheckOpenStory()
    {
        List<MasterStory.Param> storyList = new List<MasterStory.Param>();
        List<MasterWorld.Param> openWorldList = CheckOpenWorld();
        foreach (MasterWorld.Param worldParam in openWorldList)
        {
            // Stories are matched to an open world by masterWorldId. If several open world rows
            // share one id, the same stories are added once for each of them.
            List<MasterStory.Param> targetList = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Story.param.FindAll(
                delegate (MasterStory.Param master)
                {
					return master.masterWorldId == worldParam.masterWorldId;
				});
            foreach (MasterStory.Param storyParam in targetList)
            {
                if (storyParam != null)
                {
                    // A story needs a schedule row with its own masterScheduleId and must be
                    // inside that schedule, so an open world can still yield no stories.
                    MasterSchedule.Param target = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Schedule.param.Find(
                        delegate(MasterSchedule.Param master)
                        {
							return master.masterScheduleId == storyParam.masterScheduleId;
						});
                    if (target != null)
                    {
                        bool isOpen = ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), storyParam.masterScheduleId);

                        if (isOpen)
                        {
                            storyList.Add(storyParam);
                        }
                    }
                }
            }
        }

        return storyList;
    }

	/// <summary>
	/// 開催中のクエストを取得する.
	/// </summary>
    public static List<MasterQuest.Param> CheckOpenQuest()
    {
        List<MasterQuest.Param> questList = new List<MasterQuest.Param>();
        List<MasterStory.Param> openStoryList = CheckOpenStory();
        foreach (MasterStory.Param storyParam in openStoryList)
        {
            // This is the same filter one level down: a quest belongs to an open story through
            // masterStoryId and must also pass its own schedule check.
            List<MasterQuest.Param> targetList = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Quest.param.FindAll(
                delegate(MasterQuest.Param master)
                {
					return master.masterStoryId == storyParam.masterStoryId;
				});
            foreach (MasterQuest.Param questParam in targetList)
            {
                if (questParam != null)
                {
                    MasterSchedule.Param target = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Schedule.param.Find(
                        delegate(MasterSchedule.Param master)
                        {
							return master.masterScheduleId == questParam.masterScheduleId;
						});
                    if (target != null)
                    {
                        bool isOpen = ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), questParam.masterScheduleId);

                        if (isOpen)
                        {
                            questList.Add(questParam);
                        }
                    }
                }
            }
        }

        return questList;
    }

	/// <summary>
	/// イベント限定変身リストを取得する.
	/// </summary>
    public static List<MasterEventEspecialDress.Param> CheckEspecialDress()
    {
        List<MasterEventEspecialDress.Param> especialList = new List<MasterEventEspecialDress.Param>();
        List<MasterQuest.Param> openQuestList = CheckOpenQuest();
      
        foreach (MasterQuest.Param questParam in openQuestList)
        {
            // Every dress row tied to an open quest is copied, so rows for quests outside their
            // schedule never reach the result.
            List<MasterEventEspecialDress.Param> dressParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventEspecialDress.param.FindAll(
                delegate(MasterEventEspecialDress.Param master)
                {
					return master.masterQuestId == questParam.masterQuestId;
				});
            if (dressParam != null && !Magic.SystemUtility.IsEmpty(dressParam))
            {
                for (int i = 0; i < dressParam.Count; i++)
                {
                    especialList.Add(dressParam[i]);
                }
            }
        }

        return especialList;
    }


    /// <summary>
    /// ボーナスポイント算出.
    /// </summary>
    public static Dictionary<int, int> CheckTotalBonusPoint(Magic.DataDress[] dataDress, int type, int battleId = 0)
    {
        // The keys are character ids from CheckCharacterID and the values are the summed points of
        // that character's matched dresses.
        Dictionary<int, int> totalPoints = new Dictionary<int, int>();
        int charaId = 0;
        int bonusPoint = 0;

        List<MasterEventEspecialDress.Param> especialDressParam = CheckEspecialDress();
        // Null dresses are skipped. A dress with no matching row adds no key, so the result can
        // have fewer entries than the input has dresses.
        foreach (Magic.DataDress data in dataDress)
        {
            if (data == null)
            {
                continue;
            }
            
            foreach (MasterEventEspecialDress.Param master in especialDressParam)
            {
                if (master == null)
                { 
                    continue;
                }
                
                if (data.masterDressId == master.masterDressId)
                {
                    // When battleId is non-zero, rows for other battles are passed over and a
                    // later row for the same dress can still match. With the default 0, the first
                    // row for the dress is used.
                    if (battleId != 0 && battleId != master.masterBattleId)
                    {
                        continue; 
                    }
                
                    charaId = CheckCharacterID(data.masterDressId);
                    // The point value comes from the row matched above, and is 0 when that row's
                    // valueType differs from type.
                    bonusPoint = CheckBonusPoint(data.masterDressId, data.countDressRetype, type, master);
                    // For example, two owned dresses of character 5 worth 10 and 20 give {5: 30}.
                    if (totalPoints.ContainsKey(charaId))
                    {
                        totalPoints[charaId] += bonusPoint;
                    }
                    else
                    {
                        totalPoints.Add(charaId, bonusPoint);
                    }
                    
                    // Only the first accepted row counts for each dress, so duplicate rows for one
                    // dress are not added twice.
                    break;
                }
            }
        }

        return totalPoints;
    }

    /// <summary>
    /// マスターデータ. キャラIDを算出する.
    /// </summary>
    public static int CheckCharacterID(int dressId)
    {
        // The value 1 is returned when no Dress row has the given id, so unknown dresses are
        // totalled under character 1.
        int charaId = 1;

        MasterDress.Param dressParam = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Dress.param.Find(
            delegate (MasterDress.Param master)
            {
                return master.masterDressId == dressId;
            });

        if (dressParam != null)
        {
            charaId = dressParam.masterCharacterId;
        }

        return charaId;
    }
    
    /// <summary>.
    /// イベントマスターデータ. ボーナスポイントを算出する.
    /// </summary>
    public static int CheckBonusPoint(int dressId, int dressRetype, int type = (int)MasterEventEspecialDress.ValueType.InregularBattle, MasterEventEspecialDress.Param matchedParam = null)
    {
        int point = 0;

        // A row passed in by the caller is used as it is. Otherwise the first EventEspecialDress
        // row for the dress is taken, whatever its battle and whether or not its quest is open.
        MasterEventEspecialDress.Param evDressParam = matchedParam ?? InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventEspecialDress.param.Find(
            delegate (MasterEventEspecialDress.Param master)
            {
                return master.masterDressId == dressId;
            });
        
        // A missing row or a row of another valueType leaves the result at 0.
        if (evDressParam != null && 
            evDressParam.valueType == type)
        {
            // countDressRetype selects one of addValue0 to addValue4. For example, 3 gives
            // addValue3, while 7 or -1 fall back to addValue0.
            switch (dressRetype)
            {
            case 0:
                point = evDressParam.addValue0;
                break;
            case 1:
                point = evDressParam.addValue1;
                break;
            case 2:
                point = evDressParam.addValue2;
                break;
            case 3:
                point = evDressParam.addValue3;
                break;
            case 4:
                point = evDressParam.addValue4;
                break;
            default:
                point = evDressParam.addValue0;
                break;
            }
        }

        return point;
    }


    /// <summary>
    /// マスターデータ. スタンプキャンペーン ボーナスポイントを算出する.
    /// </summary>
    public static int CheckBonusPoint(Magic.DressData dressData, int masterBattleId, int type = (int)MasterEventEspecialDress.ValueType.StampCampBattle)
    {
        int point = 0;
        
        // Scans every EventEspecialDress row, not only the open ones, and needs battle, dress and
        // valueType all to match. Without a match the result stays 0.
        foreach (MasterEventEspecialDress.Param evDressParam in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventEspecialDress.param)
        {
            if (evDressParam.masterBattleId == masterBattleId &&
                evDressParam.masterDressId == dressData.masterDress.masterDressId &&
                evDressParam.valueType == type)
            {
                // The retype selects the value the same way as in the other overload, with
                // out-of-range values falling back to addValue0.
                switch(dressData.dataDress.countDressRetype)
                {
                    case 0: point = evDressParam.addValue0; break;
                    case 1: point = evDressParam.addValue1; break;
                    case 2: point = evDressParam.addValue2; break;
                    case 3: point = evDressParam.addValue3; break;
                    case 4: point = evDressParam.addValue4; break;
                    default: point = evDressParam.addValue0; break;
                }
                // Stops at the first matching row, so later duplicates are ignored.
                break;
            }
        }

        return point;
    }
}
