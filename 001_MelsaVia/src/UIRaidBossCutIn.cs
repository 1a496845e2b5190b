/*
 * Plays a raid-boss encounter cut-in as a small state machine driving one Animator. Initialize
 * shows the boss image and type label for the given type, writes the level and requests the idle
 * state. StartAnimation then enters the intro and plays the encounter sound. Touches and the named
 * animator states passed to OnAnimationState advance the status from IN to STAY to OUT. Reaching
 * the end clip while OUT runs the completion callback. Initialize must run first because it
 * fetches the Animator and registers this object with its behaviour.
 */
using NGUIComponents;
using System;
using UnityEngine;

public class UIRaidBossCutIn : UIClassBase
{
	public struct UIRaidBossCutInInfo
	{
		public UIRaidBossCutInType type;

		public int lv;
	}

	[SerializeField]
	public enum UIRaidBossCutInType
	{
		NORMAL,
		POWERFUL,
		RARE,
		MAX
	}

	private enum RaidBossCutInAnimStatus
	{
		IDEL,
		IN,
		STAY,
		OUT,
		FINISH,
		MAX
	}

	[SerializeField]
	public MagicUI.MagicUISoundController sound;

	[SerializeField]
	private GameObject animTouchStart;

	[SerializeField]
	private GameObject animCutIn;

	[SerializeField]
	private GameObject[] imgBosses;

	[SerializeField]
	private GameObject[] imgTypeLabels;

	[SerializeField]
	private UILabel labelBossLevel;

	private Action onComplete;

	private RaidBossCutInAnimStatus animStatus;

	private Animator animCutInAnimator;

	private UIRaidBossCutinBehaviour cutinBehaviour;

	private string raidEncountSE = "adv_se_02019";

	public void Initialize(UIRaidBossCutInInfo info, Action onFinished = null)
	{
		animTouchStart.SetActive(value: false);
		animCutIn.SetActive(value: true);
		onComplete = onFinished;
		animCutInAnimator = animCutIn.GetComponent<Animator>();
		cutinBehaviour = animCutInAnimator.GetBehaviour<UIRaidBossCutinBehaviour>();
		cutinBehaviour.SetStateController(this);
		labelBossLevel.text = info.lv.ToString();
		// Both arrays are indexed by type value and need at least MAX (3) entries; for RARE (2),
		// only index 2 in each array is shown.
		for (int i = 0; i < (int)UIRaidBossCutInType.MAX; i++)
		{
			imgBosses[i].SetActive(i == (int)info.type);
			imgTypeLabels[i].SetActive(i == (int)info.type);
		}
		CriComponent.SoundManager.StopSE();
		ChangeAnimationState(RaidBossCutInAnimStatus.IDEL);
	}

	public void StartAnimation()
	{
		ChangeAnimationState(RaidBossCutInAnimStatus.IN);
	}

	public void OnTouchDisplay()
	{
		// A touch during the intro skips to STAY; touches in IDEL, OUT or FINISH do nothing.
		if (animStatus == RaidBossCutInAnimStatus.IN)
		{
			ChangeAnimationState(RaidBossCutInAnimStatus.STAY);
		}
		else if (animStatus == RaidBossCutInAnimStatus.STAY)
		{
			ChangeAnimationState(RaidBossCutInAnimStatus.OUT);
		}
	}

	public void OnAnimationState(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// The intro clip can also move IN to STAY, so either a touch or the animation ends the
		// intro.
		if (stateInfo.IsName("UIRaidBossCutInStart"))
		{
			if (animStatus == RaidBossCutInAnimStatus.IN)
			{
				ChangeAnimationState(RaidBossCutInAnimStatus.STAY);
			}
		}
		else if (stateInfo.IsName("UIRaidBossCutInEnd") && animStatus == RaidBossCutInAnimStatus.OUT && onComplete != null)
		{
			onComplete();
		}
	}

	private void ChangeAnimationState(RaidBossCutInAnimStatus targetStatus)
	{
		// Requests for the current status are ignored, so no clip restarts and no sound replays.
		// Because the field starts at IDEL, the first Initialize skips the idle case.
		if (animStatus != targetStatus)
		{
			switch (targetStatus)
			{
			case RaidBossCutInAnimStatus.IDEL:
				animTouchStart.SetActive(value: false);
				// Layer 0 and normalized time 0 play each clip from its start.
				animCutInAnimator.Play("UIRaidBossCutInIdel", 0, 0f);
				break;
			case RaidBossCutInAnimStatus.IN:
				animTouchStart.SetActive(value: false);
				animCutInAnimator.Play("UIRaidBossCutInStart", 0, 0f);
				CriComponent.SoundManager.Play(CriComponent.SoundType.SE, raidEncountSE, loop: false);
				break;
			case RaidBossCutInAnimStatus.STAY:
				// The touch prompt is visible only during STAY.
				animTouchStart.SetActive(value: true);
				animCutInAnimator.Play("UIRaidBossCutInStay", 0, 0f);
				break;
			case RaidBossCutInAnimStatus.OUT:
				animTouchStart.SetActive(value: false);
				animCutInAnimator.Play("UIRaidBossCutInEnd", 0, 0f);
				break;
			}
			// FINISH and MAX have no case, yet they would still be stored here.
			animStatus = targetStatus;
		}
	}
}
