using NGUIComponents;
using UnityEngine;

/// <summary>
/// The quest select view: its stage icons' data and the story challenge count with its plus button.
/// </summary>
public class UIBattleSelectStage : UIClassBase
{
	public enum StageIconFrame
	{
		Locked,
		Story,
		QuestNormal,
		QuestHard,
	}

	/// <summary>
	/// Same numbers as MasterDefine.MasterStoryDifficulty.DifficultyType.
	/// </summary>
	public enum DifficultyMode
	{
		Normal,
		Hard,
	}

	/// <summary>
	/// What a stage icon shows.
	/// </summary>
	public class StageIconData
	{
		public StageIconFrame stageIconFrame;
		public string textStage;
		public string labelStage;
		public bool iconNewVisible;
		public bool iconRaraVisible;
		public bool iconHelpVisible;
		public bool iconEventVisible;
		public bool isUseItem;
		public bool isMissionStatus;
		public bool isLimitedMission;
		public bool isMissionStatus1;
		public bool isMissionStatus2;
		public bool isMissionStatus3;
	}

	[SerializeField] private XIUIText textLimitClearNum;
	[SerializeField] private XIUIFrameButton btnLimitClearPlus;

	public void UpdateLimitClearNum(int num)
	{
		textLimitClearNum.Num = num;
	}

	public void SetBtnLimitClearPlusEnabled(bool isEnabled)
	{
		btnLimitClearPlus.IsEnabled = isEnabled;
	}
}
