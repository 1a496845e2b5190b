/*
 * When the state begins, it takes the use-gem link if the battle's gem total covers the continue
 * cost and the no-gem link otherwise. A total exactly equal to the cost counts as enough.
 */
using UnityEngine;
using Arbor;

[AddBehaviourMenu("Magic/Battle/Game/Lose/CheckHasGem")]
public class BattleGameLoseCheckHasGem : StateBehaviour
{
	public StateLink noGemStateLink;
	public StateLink useGemStateLink;

	public override void OnStateBegin()
	{
        if (LANVETIALib.StaticMonoBehaviour<BattleMain>.Instance.totalGem >= MasterParameterUtility.continueBattleGem)
        {
            Transition(this.useGemStateLink, true);
        }
        else
        {
            Transition(this.noGemStateLink, true);
        }
		
		base.OnStateBegin();
	}
}
