using System;
using UnityEngine;
using UnityEngine.Serialization;
using LANVETIALib;

/// <summary>
/// ターゲットに関するパラメータ
/// </summary>
[Serializable]
public class TargettingParamater
{
	#region フィールド

	/// <summary>
	/// Keeps values saved under the old field names. Both bounce fields take the same old name, so
	/// old data fills each of them.
	/// </summary>
	[FormerlySerializedAs("playerAttackRange")]
	[SerializeField]
	public float targetRange = 9999f;
	[FormerlySerializedAs("autoDirectionHeightBounce")]
	[SerializeField]
	public float heightUpBounce = 9999f;
	[FormerlySerializedAs("autoDirectionHeightBounce")]
	[SerializeField]
	public float heightDownBounce = 9999f;
	/// <summary>
	/// Weight multiplier for targets behind the character; the default 1.0 treats them the same as
	/// targets in front.
	/// </summary>
	[SerializeField]
	public float reverseTargetPar = 1.0f;
	[SerializeField, Range( 0.0f, 180.0f )]
	public float angleRange = 180.0f;

	#endregion

	#region メソッド


	/// <summary>
	/// ターゲット対象のキャラクターとの距離から重みを計算する
	/// </summary>
	/// <param name="playerDirection">Player direction.</param>
	/// <param name="distance">Distance to the other character.</param>
	public float CalcWeight( float playerDirection, Vector3 distance )
	{
		// Rounding first keeps small position jitter from flipping the range and back checks.
		distance.x = Mathf.Round( distance.x );
		distance.y = Mathf.Round( distance.y );

		// 高さ範囲確認
		if( distance.y < -heightDownBounce || distance.y > heightUpBounce )
			return -1;

		// 角度確認
		if( Mathf.Abs( VectorUtils.SignAngle( distance, Vector2.right * playerDirection ) ) > angleRange )
			return -1;

		// 範囲確認
		if( Mathf.Abs( distance.x ) > targetRange )
			return -1;

		// 後方対象か独自設定
		float par = !IsBackEnemy( distance, playerDirection ) ? 1.0f : reverseTargetPar;

		//距離から重み付け
		float weight = ( targetRange - Mathf.Abs( distance.x ) ) * par;

		return weight;
	}

	/// <summary>
	/// 背後にいるかを判定する。
	/// </summary>
	/// <param name="distance">作用対象までの距離</param>
	/// <param name="playerDirection">現在方向</param>
	/// <returns>The back enemy.</returns>
	public static bool IsBackEnemy( Vector3 distance, float playerDirection )
	{
		// A target at the same x is never counted as behind.
		if( Mathf.Approximately( distance.x, 0.0f ) == true ){
			return false;
		}

		// 相手をターゲットのx座標がどちらにあるか +1が右側 -1が左側
		var sign = Mathf.Sign( distance.x );
		var par = sign * playerDirection;
		// 負なら向きと反対側にいるので背後。
		if( par < 0 ){
			return true;
		}
		return false;
	}

	/// <summary>
	/// ターゲット対象かどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is target the specified character targetCharacter; otherwise, <c>false</c>.</returns>
	public bool IsTarget( CharacterControl character, CharacterControl targetCharacter ){
		// A target exactly at the edge of the range has weight 0 and is not counted as a target.
		return CalcWeight( character.stateController.direction, targetCharacter.transform.position - character.transform.position ) > 0;
	}

	/// <summary>
	/// ターゲット対象かどうか。向き考慮しません.
	/// </summary>
	/// <returns><c>true</c> if this instance is target ignore direction the specified character targetCharacter; otherwise, <c>false</c>.</returns>
	/// <param name="character">Character.</param>
	/// <param name="targetCharacter">Target character.</param>
	public bool IsTargetIgnoreDirection( CharacterControl character, CharacterControl targetCharacter ){
		var distance = targetCharacter.transform.position - character.transform.position;
		// Faces the character toward the target, so the target is never counted as behind.
		return CalcWeight( Mathf.Sign( distance.x ), distance ) > 0;
	}

	#endregion
}
