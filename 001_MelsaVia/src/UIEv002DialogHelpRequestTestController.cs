/*
 * Test harness that keeps the dialog hidden in Awake, then shows and initializes it in Start with
 * an Inspector-set friend flag, logging each callback.
 */
using UnityEngine;

public class UIEv002DialogHelpRequestTestController : UITestControllerBase {
	[SerializeField] private UIEv002DialogHelpRequest view;
	[SerializeField] private bool hasFriend;

	private void Awake() {
		view.gameObject.SetActive(false);
	}

	private void Start() {
		view.gameObject.SetActive(true);
		view.Initialize(hasFriend, OnBtnReturn, OnBtnOk);
	}
	public void OnBtnReturn() {
		Debug.Log("「もどる」ボタンが押下されました");
	}
	public void OnBtnOk(int num) {
		Debug.Log("「OK」ボタンが押下されました");
		Debug.Log("◆選択 = " + num);
	}
}
