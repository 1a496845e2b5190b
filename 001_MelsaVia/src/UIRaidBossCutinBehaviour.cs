using UnityEngine;

/// <summary>
/// Behaviour of the cut-in's animator states: tells the cut-in each time a state's animation ends.
/// </summary>
public class UIRaidBossCutinBehaviour : StateMachineBehaviour
{
	private UIRaidBossCutIn stateController;

	public void SetStateController(UIRaidBossCutIn stateController)
	{
		this.stateController = stateController;
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (stateController != null)
		{
			stateController.OnAnimationState(animator, stateInfo, layerIndex);
		}
	}
}
