/*
 * Test harness for the cut-in: it hides the cut-in on Awake, then starts it from the inspector's
 * type and level with the play panel hidden. When the cut-in completes, it restores the panel and
 * hides the cut-in again.
 */
using UnityEngine;

public class UIRaidBossCutInDammy : UITestControllerBase
{
	[SerializeField]
	private GameObject objTestPlayPanel;

	[SerializeField]
	private UIRaidBossCutIn target;

	[SerializeField]
	private UIRaidBossCutIn.UIRaidBossCutInType type;

	[SerializeField]
	private int lv;

	private UIRaidBossCutIn.UIRaidBossCutInInfo info;

	private void Awake()
	{
		target.gameObject.SetActive(value: false);
	}

	private void Start()
	{
	}

	public void TestAnimationStart()
	{
		Debug.Log("***** TestAnimationStart !!");
		info.type = type;
		info.lv = lv;
		objTestPlayPanel.SetActive(value: false);
		target.gameObject.SetActive(value: true);
		// Initialize must come before StartAnimation, since it sets up the Animator that the state
		// change uses.
		target.Initialize(info, TestAnimationEnd);
		target.StartAnimation();
	}

	public void TestAnimationEnd()
	{
		Debug.Log("***** TestAnimationEnd !!");
		objTestPlayPanel.SetActive(value: true);
		target.gameObject.SetActive(value: false);
	}
}
