/*
 * Serializable settings for one attack motion, extending the targeting parameters with timing,
 * positioning, facing, X-scale and display-name values that can be set per motion in the Unity
 * Inspector.
 */
using System;
using UnityEngine;

/// <summary>
/// 攻撃モーションパラメータ
/// </summary>
[Serializable]
public class AttackMotionParamater : TargettingParamater
{
	#region フィールド

	[SerializeField]
	/// <summary>名前表示までのディレイ量.</summary>
	public float showAttackNameDelay;
	[SerializeField]
	/// <summary>次の動作に移行できるようになるまでの時間更新する</summary>
	public bool useAttckMerginTime = false;
    [SerializeField]
    /// <summary> ターゲット位置のオフセット </summary>
    public float targetPositionOffset = 12f;
    [SerializeField]
    /// <summary> 攻撃時の既定の移動量(x) </summary>
    public float defaultAttackTranslateX = 20f;
	[SerializeField]
	/// <summary> 向きの更新を一度だけ行うか</summary>
    public bool isOnceDirectionUpdate = false;
	[SerializeField]
	/// <summary> xのスケーリングを反映するか</summary>
	public bool useXScale = true;
	[SerializeField]
	/// <summary> 攻撃時の演出で表示する名前</summary>
	public string attackName = string.Empty;
	/// <summary>
	/// Defaults to Push, while blownFilter below defaults to Blow; both are serialized so each
	/// motion can set its own BlowType.
	/// </summary>
	[SerializeField]
	public AttackComponent.BlowType pushdFilter = AttackComponent.BlowType.Push;
	[SerializeField]
	public AttackComponent.BlowType blownFilter = AttackComponent.BlowType.Blow;

	#endregion

}
