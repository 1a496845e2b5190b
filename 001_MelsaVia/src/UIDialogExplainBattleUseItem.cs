using UnityEngine;
using System;
using NGUIComponents;

/// <summary>
/// 戦闘システム用のスキル使用解説ダイアログのViewクラス
/// </summary>
public class UIDialogExplainBattleUseItem : UIClassBase
{
	#region Serialize Property

	/// <summary> エリアアニメーション </summary>
	[SerializeField] public XIUITweenAnimator animationArea = null;

	/// <summary> コンテナアニメーション </summary>
	[SerializeField] public XIUITweenAnimator animationContainer = null;

	/// <summary> 操作不能にするための透明パネル </summary>
	[SerializeField] public XIUIVisible touchDisablePanel = null;

	#endregion Serialize Property

	#region Private Property

	/// <summary> 戻るボタン用のデリゲート </summary>
	private Action actReturn = null;

	#endregion Private Property

	#region Public Method

	/// <summary>
	/// Stores the callback run after the closing animation; it may be null, in which case closing
	/// runs no callback.
	/// </summary>
	public void Initialize( Action actReturn )
	{
		this.actReturn = actReturn;
	}

	/// <summary> 戻るボタンの入力処理 </summary>
	public void OnBtnReturn()
	{
		// The return button does not call the callback directly; it starts the closing animation,
		// which calls it when finished.
		EndAnimation();
	}

	/// <summary> タッチを無効化 </summary>
	public void SetTouchDisabled()
	{
		touchDisablePanel.IsVisible = true;
	}

	/// <summary> 閉じるアニメーション </summary>
	public void EndAnimation()
	{
		animationArea.AlphaAnimator.PlayReverse();
		animationContainer.AlphaAnimator.PlayReverse();
		animationContainer.ScaleAnimator.PlayReverse();
		// Only the container's alpha tween reports completion, so the return callback waits on it
		// rather than on the area fade or the scale tween.
		animationContainer.AlphaAnimator.SetOnFinished( OnContainsEnd );
	}

	/// <summary> 画面を閉じ終えた時の処理 </summary>
	public void OnContainsEnd()
	{
		if( actReturn != null ) actReturn();
	}

	#endregion Public Method
}
