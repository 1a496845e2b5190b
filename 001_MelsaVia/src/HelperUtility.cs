/*
 * Picks the reward given for using a friend helper and copies its item and count into battle UI
 * data. GetHelperRewardId chooses the reward id from FriendHelperReward rows by schedule. The two
 * methods after it each resolve that id to a RewardItem row and write it into the caller's data
 * through a ref parameter.
 */
using UnityEngine;

/// <summary>
/// ヘルパー報酬ユーティリティ
/// </summary>
public static class HelperUtility
{
    /// <summary>
    /// ヘルパー報酬IDを取得します
    /// </summary>
    public static int GetHelperRewardId()
    {
        // -1 marks that no scheduled row has been found open yet.
        int rewardId = -1;
        int defaultId = 0;
        
        foreach (MasterFriendHelperReward.Param param in LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.FriendHelperReward.param)
        {
            if (param != null)
            {
                // A row with scheduleId 0 is the fallback. If there are several, the last one read
                // before the loop ends is used.
                if (param.scheduleId == 0)
                {
                    defaultId = param.helperMasterRewardId;
                }
                else
                {
                    // The first scheduled row whose schedule covers the current time wins and ends
                    // the scan.
                    bool isOpen = ScheduleUtility.IsTimeInSchedule(Magic.Time.GetCurrentTime(), LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterSchedule[param.scheduleId]);
                    if (isOpen)
                    {
                        rewardId = param.helperMasterRewardId;
                        break;
                    }
                }
            }
        }

        // With no open row the fallback is used, and the result is 0 when no fallback row exists.
        if (rewardId < 0)
        {
            rewardId = defaultId;
        }
        return rewardId;
    }

    /// <summary>
    /// ヘルパーリストのヘルパー報酬を取得します
    /// </summary>
    public static void GetHelperRewardHelperList(ref UIBattleSelectHelperList.FriendData friendData)
    {
        int rewardId = GetHelperRewardId();
        // masterRewardId is stored as a string and parsed for each row compared, so a non-numeric
        // value makes int.Parse throw. If no row matches, friendData is left unchanged.
        MasterRewardItem.Param rewardItemParam = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.RewardItem.param.Find(
            delegate(MasterRewardItem.Param master)
            {
                return int.Parse(master.masterRewardId) == rewardId;
            });

        if (rewardItemParam != null)
        {
            friendData.helperBonusItemId = rewardItemParam.masterItemId;
            friendData.helperBonusItemNum = rewardItemParam.num;
        }
    }

    /// <summary>
    /// バトル開始確認画面のヘルパー報酬を取得します
    /// </summary>
    public static void GetHelperRewardBattleConfirm(ref UIBattleSelectConfirm.HelperData helperData)
    {
        int rewardId = GetHelperRewardId();
        // This is the same lookup as GetHelperRewardHelperList, with the result written into the
        // battle confirm data instead.
        MasterRewardItem.Param rewardItemParam = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.RewardItem.param.Find(
            delegate(MasterRewardItem.Param master)
            {
                return int.Parse(master.masterRewardId) == rewardId;
            });

        if (rewardItemParam != null)
        {
            helperData.helperBonusItemId = rewardItemParam.masterItemId;
            helperData.helperBonusItemNum = rewardItemParam.num;
        }
    }
}
