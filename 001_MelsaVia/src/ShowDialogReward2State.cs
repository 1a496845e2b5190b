/*
 * On entry, loads the shared module assets and waits for them, then either shows a reward dialog
 * for the parent's master reward id or moves straight to the next state. Leaving the state removes
 * the dialog and unloads the module.
 */
using System.Collections;
using UnityEngine;
using Arbor;


[AddBehaviourMenu("Magic/ShowDialogReward2State")]
public class ShowDialogReward2State : GenericMagicStateBehaviour<SummonsState> {
	public override string[] uiList { get{ return new string[] { "UIDialogReward" }; } }

	public StateLink nextStateLink;

	public override void OnStateBegin ()
	{
		base.OnStateBegin ();

		// 初期化
		StartCoroutine (Initialize ());
	}

	public override void OnStateEnd ()
	{
		if(rewardDialog != null)
		{
			rewardDialog.Remove ();
			rewardDialog = null;
		}

		module.UnloadCommon ();

		base.OnStateEnd ();
	}
	IEnumerator Initialize()
	{
		rewardDialog = new RewardDialog ("報酬をゲットしました！");

		module.LoadCommon (StateModule.IconLoadingLocation.RightBottom, isSell: false, isComunicateNetwork: false);

		while (!module.isCommonLoaded)
		{
			yield return null;
		}

		long bonusRewardId;
		// A null, non-numeric or zero id skips the dialog.
		if(!long.TryParse(parent.masterRewardId, out bonusRewardId))
		{
			bonusRewardId = 0;
		}

		if (bonusRewardId == 0) {
			TransiteNextState ();
		} else {
			rewardDialog.showByMasterRewardId (parent.masterRewardId, () => TransiteNextState ());
		}

		// Cleared on both branches, after the dialog has been given the id.
		parent.masterRewardId = null;
	}
	/** 次のステートへ遷移 */
	void TransiteNextState ()
	{
		// Unity's overloaded == also catches a destroyed behaviour, so a late dialog callback does
		// nothing.
		if (this == null) {
			return;
		}
		Transition (nextStateLink);
	}
	/** 報酬ダイアログ */
	RewardDialog rewardDialog;
}
