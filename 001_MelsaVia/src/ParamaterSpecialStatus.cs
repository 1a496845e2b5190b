using UnityEngine;
using LANVETIALib;

/// <summary>
/// 特殊能力の状態パラメータ
/// </summary>
public class ParamaterSpecialStatus : SpecialStatus {
	#region フィールド

	/// <summary>
	/// Each value is held in a scrambler and read back through the overrides below instead of as a
	/// plain field.
	/// </summary>
	MemoryScrambler<float> attackRateInternal = new LANVETIALib.FloatMemoryScrambler();
	MemoryScrambler<int> attackAddValueInternal = new LANVETIALib.IntMemoryScrambler();
	MemoryScrambler<float> defenseRateInternal = new LANVETIALib.FloatMemoryScrambler();
	MemoryScrambler<int> defenseAddValueInternal = new LANVETIALib.IntMemoryScrambler();
	MemoryScrambler<float> normalAttackRateInternal = new LANVETIALib.FloatMemoryScrambler();

	#endregion

	#region プロパティ

	/// <summary>
	/// 攻撃力アップ
	/// </summary>
	/// <value>The attack rate.</value>
	public override float attackRate{ get{ return attackRateInternal; } }
	/// <summary>
	/// 攻撃力アップ
	/// </summary>
	/// <value>The attack add value.</value>
	public override int attackAddValue{ get{ return attackAddValueInternal; } }
	/// <summary>
	/// 防御力アップ
	/// </summary>
	/// <value>The defense rate.</value>
	public override float defenseRate{ get{ return defenseRateInternal; } }
	/// <summary>
	/// 防御力アップ
	/// </summary>
	/// <value>The defense add value.</value>
	public override int defenseAddValue{ get{ return defenseAddValueInternal; } }
	/// <summary>
	/// 必殺技以外の攻撃の威力アップ
	/// </summary>
	/// <value>The normal attack rate.</value>
	public override float normalAttackRate{ get{ return normalAttackRateInternal; } }

	#endregion

	#region メソッド

	/// <summary>
	/// 特殊能力初期化.
	/// </summary>
	/// <param name="masterSpecialStatus">Master special status.</param>
	/// <param name="statusEffectPrefab">Status effect prefab.</param>
	public ParamaterSpecialStatus( MasterSpecialStatus.Param masterSpecialStatus, GameObject statusEffectPrefab, float attackRate = 1.0f, int attackAddValue = 0, float defenseRate = 1.0f, int defenseAddValue = 0, float normalAttackRate = 1.0f ) : base( masterSpecialStatus, statusEffectPrefab )
	{
		// The defaults of 1.0 and 0 give a status effect that leaves stats unchanged, so callers
		// set only the modifiers they need.
		this.attackRateInternal.value = attackRate;
		this.attackAddValueInternal.value = attackAddValue;
		this.defenseRateInternal.value = defenseRate;
		this.defenseAddValueInternal.value = defenseAddValue;
		this.normalAttackRateInternal.value = normalAttackRate;
	}

	#endregion

}
