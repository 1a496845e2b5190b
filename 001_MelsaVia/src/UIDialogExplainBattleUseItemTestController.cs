/*
 * Drives the dialog view on its own: Start registers a logging callback, which the view invokes
 * once its closing animation finishes after the return button.
 */
using UnityEngine;

/// <summary>
/// 戦闘システム用のスキル使用解説ダイアログのTestControllerクラス
/// </summary>
public class UIDialogExplainBattleUseItemTestController : UITestControllerBase
{

	#region Serialize Property

	/// <summary> View呼び出し </summary>
	[SerializeField] private UIDialogExplainBattleUseItem view = null;

	#endregion Serialize Property

	#region Unity Event Function

	private void Start()
	{
		// This has to happen before the return button is pressed, since the view does nothing on
		// close while its callback is unset.
		view.Initialize( TestOnBtnReturn );
	}

	#endregion Unity Event Function

	#region Test Method

	/// <summary> 戻るボタンのテスト </summary>
	private void TestOnBtnReturn()
	{
		Debug.Log( "「もどる」ボタンが押下されました" );
	}

	#endregion Test Method
}
