/*
 * Lets states nested in the quest select screen read and change its selections, reach its views
 * and dialogs, and send it to other screens. Three selections are set-only, so nested states write
 * them but cannot read them back through it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The quest select state as the states nested in it use it: the selections made, its views and
/// the moves to other screens.
/// </summary>
public interface IBattleSelectQuestTopStateParent
{
	UIBattleSelectStage topView { get; set; }
	/// <summary>
	/// True only once the common views are loaded and the world's raid preparation has answered.
	/// </summary>
	bool isUILoaded { get; }
	MasterWorld.Param selectedMasterWorld { get; }
	MasterStory.Param selectedMasterStory { get; }
	MasterDefine.MasterStoryDifficulty.DifficultyType selectedDifficultyType { get; set; }
	int selectedQuestState { get; set; }
	int selectedQuestIndex { set; }
	MasterBattle.Param selectedMasterBattle { get; set; }
	MasterQuest.Param selectedMasterQuest { get; set; }
	int selectedWorldTypeIndex { set; }
	bool isFirstlySelected { set; }

	void BattleSelectUIBlack(bool isVisible);
	EventLifeInfo UpdateCurrentEventLifeInfo();
	void CheckReward();
	string getViewObjectTag();
	void ViewGemNotation();
	bool checkCombinationAbilityLearningQuest(int masterQuestId, int difficultyType);
	List<UICoreEventDialog.InfoDataSet> getInfoDataSetList(int masterQuestId, int difficultyType);
	void ActionStoryChallengeCountRecover(Action onDisable, Action onEnable, Action onHcShop, Action onRecovered);

	/// <summary>
	/// Records masterWorldId as the chosen world before leaving, so selectedMasterWorld reads that
	/// world.
	/// </summary>
	void TransitionBackWorld(int masterWorldId);
	void TransitionHelperListState();
	void TransitionUnlockMissionState();
	void TransitionAdventureState();
	void TransitionBackState();
	void TransitionHomeState();
	void TransitionHcShopStateLink();
}
