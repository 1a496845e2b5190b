/*
 * Applies a heal attack to targeted characters each time an interval passes. The constructor reads
 * the interval and attack id from master data and looks up the attack parameters. Either Start
 * seeds the last tick time with the status start time, and Update ticks once that time plus the
 * interval is reached. One attack component is created on the first tick and reused, with its hit
 * list cleared before each use.
 */
using UnityEngine;
using SmaburaDefines;

/// <summary>
/// ステータス回復特殊ステータス
/// </summary>
public class IntervalHealSpecialStatus : SpecialStatus
{
	private LANVETIALib.FloatMemoryScrambler intervalTime = new LANVETIALib.FloatMemoryScrambler();
	private int attackId;
	private LANVETIALib.FloatMemoryScrambler lastAttackTime = new LANVETIALib.FloatMemoryScrambler();
	private int effectSubject;
	private float upRate;
	private MasterAttack.Param attackParam;
	AttackComponent attack;

	public IntervalHealSpecialStatus(MasterSpecialStatus.Param masterSpecialStatus, GameObject statusEffectPrefab, float upRate) : base(masterSpecialStatus, statusEffectPrefab)
	{
		intervalTime.value = (float)masterSpecialStatus.value1;
		attackId = masterSpecialStatus.value2;
		effectSubject = masterSpecialStatus.effectSubject;
		this.upRate = upRate;

		if (!LANVETIALib.InvariablyStaticMonoBehaviour<MasterLoader>.Instance.masterAttack.TryGetValue(this.attackId, out this.attackParam))
		{
			Logger.LogError("攻撃Masterが見つかりませんでした. IntervalHealSpecialStatus {0}", attackId);
			return;
		}
	}

	override public void Start(CharacterControl character)
	{
		base.Start(character);
		lastAttackTime.value = exitConditionObject.startTime;
	}

	override public void Start(DamageParameter.AttackLayer layer)
	{
		base.Start(layer);
		lastAttackTime.value = exitConditionObject.startTime;
	}

	override public void Update()
	{
		if (lastAttackTime + intervalTime <= BattleTime.time)
		{
			// 攻撃する.
			foreach (CharacterControl c in GetTargetCharacterList())
			{
				if (IsEffectBy(c))
				{
					bool isAddHitObj = true;
					if (effectSubject == 3)
					{
						// 直接技限定ステータスの場合は、プレイヤーがOBJECT状態である必要がある.
						isAddHitObj = c.gameObject.activeSelf;
					}

					if (isAddHitObj)
					{
						AddAttack(c);
					}
				}
			}

			// Adding one interval rather than jumping to the current time lets missed ticks catch
			// up one per Update: with interval 2, start 10 and time 13.5, it ticks and sets the
			// last tick to 12, so the next tick comes at 14.
			lastAttackTime.value += intervalTime;
		}
	}

	private void AddAttack(CharacterControl character)
	{
		if (attack == null)
		{
			attack = AttackComponent.CreateHealOnTime(null, attackParam, upRate);
		}

		attack.ResetHitList();
		// Characters whose object is inactive get the heal as background damage instead.
		if (character.gameObject.activeSelf)
		{
			character.AddDamagedAttackComponent(attack);
		}
		else
		{
			character.AddBackGroundDamage (attack);
		}
	}
}
