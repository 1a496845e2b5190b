using System;
using System.Collections.Generic;
using Arbor;
using Aries.Common;
using LANVETIALib;
using Magic;
using UnityEngine;

/// <summary>
/// The quest select screen of a world, as a state: prepares the world's event, holds what its
/// nested states (the raid list among them) select and takes them to the screens they ask for.
/// </summary>
[AddBehaviourMenu("Magic/Battle/Select/Quest/BattleSelectQuestTopState")]
public class BattleSelectQuestTopState : MagicStateBehaviour, IBattleSelectQuestTopStateParent
{
	/// <summary>
	/// The event life when full.
	/// </summary>
	private const int EventLifeMax = 12;

	[SerializeField] private int selectedMasterWorldId;
	[SerializeField] private string viewObjectTag = "popup";
	[SerializeField] private StateLink helperListLink;
	[SerializeField] private StateLink backWorldLink;
	[SerializeField] private StateLink backLink;
	[SerializeField] private StateLink homeLink;
	[SerializeField] private StateLink hcShopLink;
	[SerializeField] private StateLink unlockMissionLink;
	[SerializeField] private StateLink adventureLink;

	private bool isPrepared;
	private UIBlack uiBlack;

	public UIBattleSelectStage topView { get; set; }

	/// <summary>
	/// True once the common views are loaded and the world's event is prepared.
	/// </summary>
	public bool isUILoaded
	{
		get { return module.isCommonLoaded && isPrepared; }
	}

	public MasterWorld.Param selectedMasterWorld
	{
		get { return InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterWorld[selectedMasterWorldId]; }
	}

	public MasterStory.Param selectedMasterStory { get; set; }
	public MasterDefine.MasterStoryDifficulty.DifficultyType selectedDifficultyType { get; set; }
	public int selectedQuestState { get; set; }
	public int selectedQuestIndex { get; set; }
	public MasterBattle.Param selectedMasterBattle { get; set; }
	public MasterQuest.Param selectedMasterQuest { get; set; }
	public int selectedWorldTypeIndex { get; set; }
	public bool isFirstlySelected { get; set; }

	public override void OnStateBegin()
	{
		isPrepared = false;
		module.LoadCommon(StateModule.IconLoadingLocation.RightBottom);
		ConnectionTaskRunner.Run(new RaidPrepareTask(new DataRaidPrepareRequest { masterWorldId = selectedMasterWorldId }, () => isPrepared = true));
		base.OnStateBegin();
	}

	public override void OnStateEnd()
	{
		base.OnStateEnd();
		BattleSelectUIBlack(false);
		module.UnloadCommon();
	}

	/// <summary>
	/// Covers the screen with black, or takes the cover away.
	/// </summary>
	public void BattleSelectUIBlack(bool isVisible)
	{
		if (isVisible && uiBlack == null)
		{
			uiBlack = MagicViewManager.Instance.AddView<UIBlack>();
		}
		else if (!isVisible && uiBlack != null)
		{
			uiBlack.Remove();
			uiBlack = null;
		}
	}

	/// <summary>
	/// The event life now, from the player's state.
	/// </summary>
	public EventLifeInfo UpdateCurrentEventLifeInfo()
	{
		DataUserGame dataUserGame = MemoryDataStore.Instance.GetModel<DataUserGame>();
		TimeSpan timeToRecover = dataUserGame.eventLifeRecoverTime - Magic.Time.GetCurrentTime();
		return new EventLifeInfo
		{
			life = dataUserGame.eventLife,
			maxLife = EventLifeMax,
			timeToRecover = timeToRecover < TimeSpan.Zero ? TimeSpan.Zero : timeToRecover,
		};
	}

	/// <summary>
	/// Receives the world's ranking rewards not yet received; the raid result shows them.
	/// </summary>
	public void CheckReward()
	{
		ConnectionTaskRunner.Run(new RaidRankingRewardTask(new DataRaidRankingRewardRequest { masterWorldId = selectedMasterWorldId }, null));
	}

	/// <summary>
	/// The last rank the world's rankings show: the largest lowerLimit of its display ranges; 0
	/// without any.
	/// </summary>
	public int GetRaidPointRankLimit()
	{
		int rankLimit = 0;
		foreach (MasterEventRankingDisplayRange.Param range in InvariablyStaticMonoBehaviour<MasterLoader>.Instance.EventRankingDisplayRange.param)
		{
			if (range.masterWorldId == selectedMasterWorldId && range.lowerLimit > rankLimit)
			{
				rankLimit = range.lowerLimit;
			}
		}
		return rankLimit;
	}

	public string getViewObjectTag()
	{
		return viewObjectTag;
	}

	/// <summary>
	/// Shows the gems' legal notation, as the shop does.
	/// </summary>
	public void ViewGemNotation()
	{
		UIDialogWebView dialog = MagicViewManager.Instance.AddView<UIDialogWebView>(viewObjectTag);
		dialog.Initialize("特定商取引法/資金決済法に基づく表示", true, null, dialog.Remove, "http://obtebex.net/aos/raramagi_google.html", null);
	}

	/// <summary>
	/// The quest list's story and combination ability information is not part of the raid list.
	/// </summary>
	public bool checkCombinationAbilityLearningQuest(int masterQuestId, int difficultyType)
	{
		throw new NotSupportedException("quest list information");
	}

	public List<UICoreEventDialog.InfoDataSet> getInfoDataSetList(int masterQuestId, int difficultyType)
	{
		throw new NotSupportedException("quest list information");
	}

	public void ActionStoryChallengeCountRecover(Action onDisable, Action onEnable, Action onHcShop, Action onRecovered)
	{
		throw new NotSupportedException("story challenge recovery");
	}

	/// <summary>
	/// Back to the world select, with the world masterWorldId chosen.
	/// </summary>
	public void TransitionBackWorld(int masterWorldId)
	{
		selectedMasterWorldId = masterWorldId;
		Transition(backWorldLink);
	}

	public void TransitionHelperListState()
	{
		Transition(helperListLink);
	}

	public void TransitionUnlockMissionState()
	{
		Transition(unlockMissionLink);
	}

	public void TransitionAdventureState()
	{
		Transition(adventureLink);
	}

	public void TransitionBackState()
	{
		Transition(backLink);
	}

	public void TransitionHomeState()
	{
		Transition(homeLink);
	}

	public void TransitionHcShopStateLink()
	{
		Transition(hcShopLink);
	}
}
