/*
 * Runs the result screen for a raid event battle, then any ranking rewards, then possibly a help
 * request dialog, and finally takes nextLink. OnStateBegin starts Initialize and begins the common
 * load. Initialize waits for that load, reads the raid boss and help request info from the
 * MemoryDataStore, creates the views and calls SetUI. SetUI hands the scores to the result view
 * with TransitionNext as its completion callback. TransitionNext shows the rewards or calls ActOK
 * directly, and ActOK either offers a help request or transitions. OnStateEnd removes every view
 * that was created, unloads the common module, clears the stored raid encounter and resets the BGM
 * keep flag.
 */
using System.Collections;
using System.Collections.Generic;
using Arbor;
using Aries.Common;
using Magic;
using UnityEngine;

[AddBehaviourMenu("Magic/Battle/Game/Result/Event/BattleSelectBattleGameEventRaidResultStartState")]
public class BattleSelectBattleGameEventRaidResultStartState : GenericMagicStateBehaviour<BattleSelectBattleGameState>
{
    /// <summary>
    /// Every exit of this state uses this link: ActOK when no help is offered, the help dialog's
    /// return button, and the dialog shown after a successful help request.
    /// </summary>
    [SerializeField] public StateLink nextLink;
    private UIEv002RaidResult uiEv002RaidResult;
    private UIEv002DialogHelpRequest uiEv002DialogHelpRequest;
    private DataRaidBoss dataRaidBoss;
    /// <summary>
    /// Set in Initialize to true only when stored help request info exists and its isMutualFollower
    /// is nonzero; it is passed on to the help dialog.
    /// </summary>
    private bool hasFriend;
    private RewardDialog rewardDialog { get; set; }

    public override string[] uiList
    {
        // A new array is built on every read; it lists the result view, the help request view and
        // the reward dialog view.
        get { return new string[] { "UIEv002RaidResult", "UIEv002DialogHelpRequest", "UIDialogReward" }; }
    }

    public override void OnStateBegin()
    {
        // The coroutine runs up to its first yield at once, but it waits on module.isCommonLoaded,
        // so it only reaches SetUI after the load started on the next line has finished.
        StartCoroutine(Initialize());
        module.LoadCommon(StateModule.IconLoadingLocation.RightBottom, false, false, 0, true);
        base.OnStateBegin();
    }


    public override void OnStateEnd()
    {
        base.OnStateEnd();
        // Each view is created late (in Initialize, TransitionNext's setup or askHelpRequest), so
        // if the state ends early any of these fields can still be null.
        if (uiEv002RaidResult != null)
        {
            uiEv002RaidResult.Remove();
            uiEv002RaidResult = null;
        }

        if (uiEv002DialogHelpRequest != null)
        {
            uiEv002DialogHelpRequest.Remove();
            uiEv002DialogHelpRequest = null;
        }

        if (rewardDialog != null)
        {
            rewardDialog.Remove();
            rewardDialog = null;
        }

        module.UnloadCommon();

        // Clears the raid encounter model that Initialize read into dataRaidBoss, so later states
        // find no encounter left from this battle.
        SingletonMonoBehaviour<MemoryDataStore>.Instance.SetModel<DataRaidBossEncount>(null);
        CriComponent.SoundManager.ResetIsKeepBGM();
    }

    private IEnumerator Initialize()
    {
        // Polls once per frame until the common module reports it has loaded.
        while (!module.isCommonLoaded)
        {
            yield return null;
        }

        dataRaidBoss = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataRaidBossEncount>();

        var helpRequestInfo = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataHelpRequestInfo>();
        // Reset on every entry so a missing DataHelpRequestInfo means no friend, not a value left
        // from a previous run.
        hasFriend = false;
        if (helpRequestInfo != null)
        {
            hasFriend = helpRequestInfo.isMutualFollower != 0;
        }

        if (uiEv002RaidResult == null)
        {
            uiEv002RaidResult = MagicViewManager.Instance.AddView<UIEv002RaidResult>();
        }

        // A new reward dialog is made on each entry with a fixed clear-reward message; the
        // per-entry messages chosen in TransitionNext are set on each reward entry instead.
        rewardDialog = new RewardDialog("クリア報酬をゲットしました！\nギフトボックスを確認して下さい。");
        SetUI();
    }

    private void SetUI()
    {
        // Ranks above this limit are shown as 0: with a limit of 1000, a rank of 1500 becomes 0
        // and a rank of 800 stays 800.
        var rankLimit = parent.parent.parent.GetRaidPointRankLimit();
        var scoresBefore = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataEventRankingScoreBefore[]>();
        var scoresAfter = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataEventRankingScoreAfter[]>();
        DataEventRankingScoreBefore scoreBefore = null;
        DataEventRankingScoreAfter scoreAfter = null;

        if (scoresBefore != null)
        {
            // Takes the first score whose rankingType is 4 from both the before and after lists;
            // if none matches, the default objects created below are used instead.
            foreach (var score in scoresBefore)
            {
                if (score.rankingType == 4)
                {
                    scoreBefore = score;
                    break;
                }
            }
        }

        if (scoresAfter != null)
        {
            foreach (var score in scoresAfter)
            {
                if (score.rankingType == 4)
                {
                    scoreAfter = score;
                    break;
                }
            }
        }

        if (scoreBefore == null)
        {
            scoreBefore = new DataEventRankingScoreBefore();
        }

        if (scoreAfter == null)
        {
            scoreAfter = new DataEventRankingScoreAfter();
        }

        var dataRaidResult = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataRaidScoreResult>();
        // With no stored score result, a fresh default object is used so the field reads below
        // never dereference null.
        if (dataRaidResult == null)
        {
            dataRaidResult = new DataRaidScoreResult();
        }
        var dress = parent.battleResult.dressAssetId;
        var dressLive2d = parent.battleResult.battleCharacterAssetId;
        var attackVolume = dataRaidResult.attackVolume;
        var getScore = dataRaidResult.getScore;
        var defeatedScore = dataRaidResult.defeatedScore;
        var bonusScore = dataRaidResult.bonusScore;
        var gainScore = dataRaidResult.gainScore;
        var totalScore = dataRaidResult.totalScore;
        var itemBonusScore = dataRaidResult.itemBonusScore;
        var rank = scoreBefore.rank <= rankLimit ? scoreBefore.rank : 0;
        var totalRank = scoreAfter.rank <= rankLimit ? scoreAfter.rank : 0;
        var lifeCountBonus = dataRaidResult.lifeCountBonus;
        var isOver = (dataRaidResult.isOver != 0);
        var bonusTimeBoost = 0;
        // During bonus time the master bonusTimeAddPoint goes to one of two places. With
        // lifeCountBonus 3 and an add point of 50, bonusTimeBoost becomes 50 and lifeCountBonus
        // stays 3. With lifeCountBonus 1, lifeCountBonus is replaced by 50 and bonusTimeBoost
        // stays 0.
        if (dataRaidResult.isBonusTime != 0 && dataRaidBoss != null)
        {
            var masterEventRaid = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventRaid.param.Find(x => x.masterEventRaidId == dataRaidBoss.masterEventRaidId);
            if (masterEventRaid != null)
            {
                if (lifeCountBonus > 1)
                {
                    bonusTimeBoost = masterEventRaid.bonusTimeAddPoint;
                }
                else
                {
                    lifeCountBonus = masterEventRaid.bonusTimeAddPoint;
                }
            }
        }

        // A battle that has no raid point entry for the especial dress passes -1 as bonusScore to
        // the view, in place of the stored value.
        if (!LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventEspecialDress.HasRaidPointFromMasterBattleId(parent.battleResult.battleId))
        {
            bonusScore = -1;
        }

        // The view calls TransitionNext later; nothing here advances the state on its own.
        uiEv002RaidResult.Initialize(dress, dressLive2d, attackVolume, getScore, defeatedScore, bonusScore, gainScore,
            totalScore, bonusTimeBoost, itemBonusScore, isOver, TransitionNext, rank, totalRank, lifeCountBonus);
    }

    private void TransitionNext()
    {
        var rewardDatas = new List<UIDialogReward.RewardData>();
        var rankingRewards = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataEventRankingReward[]>();
        // With no ranking rewards stored, the reward dialog is skipped and the flow goes straight
        // to ActOK.
        if (rankingRewards == null || rankingRewards.Length <= 0)
        {
            ActOK();
            return;
        }

        foreach (var rankingReward in rankingRewards)
        {
            var masterEventRankingReward =
                LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterEventRankingReward[
                    rankingReward.masterEventRankingRewardId];

            string userMessage = null;
            // The three raid defeat count reward types share one message, and every other type
            // gets a generic reward message; each entry built from this ranking reward carries
            // that text.
            switch ((MasterDefine.MasterEventRankingReward.RewardType)masterEventRankingReward.rewardType)
            {
                case MasterDefine.MasterEventRankingReward.RewardType.RaidNormalCount:
                    userMessage = "撃破報酬をゲット！\nギフトボックスを確認して下さい。";
                    break;
                case MasterDefine.MasterEventRankingReward.RewardType.RaidStrongCount:
                    userMessage = "撃破報酬をゲット！\nギフトボックスを確認して下さい。";
                    break;
                case MasterDefine.MasterEventRankingReward.RewardType.RaidRareCount:
                    userMessage = "撃破報酬をゲット！\nギフトボックスを確認して下さい。";
                    break;
                default:
                    userMessage = "報酬をゲット！\nギフトボックスを確認して下さい。";
                    break;
            }

            // A ranking reward holds up to five reward ids. Ids of 0 or less are skipped, and so
            // are ids with no master entry, so the list can end up empty even when rankingRewards
            // is not.
            var masterEventRewardIds = new[]
            {
                masterEventRankingReward.masterEventRewardId1, masterEventRankingReward.masterEventRewardId2,
                masterEventRankingReward.masterEventRewardId3, masterEventRankingReward.masterEventRewardId4,
                masterEventRankingReward.masterEventRewardId5
            };
            foreach (var masterEventRewardId in masterEventRewardIds)
            {
                if (masterEventRewardId > 0)
                {
                    var masterEventReward = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterEventReward[masterEventRewardId];
                    if (masterEventReward != null)
                    {
                        rewardDatas.Add(getRewardData(masterEventReward, userMessage));
                    }
                }
            }
        }


        // ActOK runs as the dialog's completion callback.
        rewardDialog.show(rewardDatas, ActOK);
    }

    private void ActOK()
    {
        // The reward dialog is removed before either branch, and the field is nulled so OnStateEnd
        // does not remove it a second time.
        if (rewardDialog != null)
        {
            rewardDialog.Remove();
            rewardDialog = null;
        }

        // Help is offered only for a boss the player discovered, a lost fight, and no earlier
        // help request; otherwise the state moves on.
        if (dataRaidBoss != null && dataRaidBoss.entryType == (int)DataRaidBoss.EntryType.Discovery && dataRaidBoss.isWin == (int)DataRaidBoss.WinState.Lose &&
            dataRaidBoss.isHelpRequest == (int)DataRaidBoss.HelpRequestState.Non)
        {
            askHelpRequest();
        }
        else
        {
            Transition(nextLink);
        }
    }

    private UIDialogReward.RewardData getRewardData(MasterEventReward.Param masterEventReward, string message)
    {
        var rewardData = new UIDialogReward.RewardData();
        rewardData.message = message;
        rewardData.itemNum = masterEventReward.itemNum;
        // Category 1 reads a dress, 2 an item and 3 a Live2d entry. For category 3, masterItemId
        // holds the Live2d id rather than an asset id. Any other category leaves masterItemId and
        // itemName at their defaults, with only the message and itemNum set.
        switch (masterEventReward.category)
        {
            case 1:
                var masterDress = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterDress[
                    masterEventReward.masterDressId];
                rewardData.masterItemId = masterDress.dressAssetId;
                rewardData.itemName = masterDress.dressName;
                break;
            case 2:
                var masterItem = LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterItem[
                    masterEventReward.masterItemId];
                rewardData.masterItemId = masterItem.assetId;
                rewardData.itemName = masterItem.itemName;
                break;
            case 3:
                var masterLive2d =
                    LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.Live2d.param.Find(x =>
                        x.masterLive2dId == masterEventReward.masterLive2dId);
                rewardData.masterItemId = masterLive2d.masterLive2dId;
                rewardData.itemName = masterLive2d.label;
                break;
        }

        return rewardData;
    }

    private void askHelpRequest()
    {
        if (uiEv002DialogHelpRequest == null)
        {
            // The view is created once, on the "popup" layer, and reused if the help dialog is
            // opened again.
            uiEv002DialogHelpRequest = MagicViewManager.Instance.AddView<UIEv002DialogHelpRequest>("popup");
        }

        // The return callback just takes nextLink. The OK callback receives the chosen help type,
        // which becomes the request's helpRequestType.
        uiEv002DialogHelpRequest.Initialize(hasFriend, askHelpRequestActReturn, askHelpRequestActOk);
    }

    private void askHelpRequestActReturn()
    {
        Transition(nextLink);
    }

    private void askHelpRequestActOk(int choiceNo)
    {
        StartCoroutine(ConnectionCoroutine(choiceNo));
    }

    private IEnumerator ConnectionCoroutine(int choiceNo)
    {
        var request = new DataRaidHelpRequestRequest();
        // dataRaidBoss is never null here, because ActOK only opens the help dialog after checking
        // it.
        request.dataRaidBossStatusId = dataRaidBoss.dataRaidBossStatusId;
        request.helpRequestType = choiceNo;

        var task = new RaidHelpRequestTask(request, successHelpRequest);
        ConnectionTaskRunner.Run(task);
        // The coroutine ends right after queuing the task; the state only moves on when
        // successHelpRequest runs.
        yield break;
    }

    private void successHelpRequest()
    {
        // The error dialog is used as a plain notice here, and closing it takes nextLink.
        MagicViewManager.Instance.dialogManager.ShowError("救援要請", "救援要請を出しました。", () => { Transition(nextLink); });
    }
}
