using UnityEngine;
using Arbor;

[AddBehaviourMenu("Magic/Battle/Game/Lose/CheckHasGem")]
public class BattleGameLoseCheckHasGem : StateBehaviour
{
	public StateLink noGemStateLink;
	public StateLink useGemStateLink;

	public override void OnStateBegin()
	{
        // Both branches take useGemStateLink, so noGemStateLink is never reached from here.
        if (LANVETIALib.StaticMonoBehaviour<BattleMain>.Instance.totalGem >= MasterParameterUtility.continueBattleGem)
        {
            Transition(this.useGemStateLink, true);
        }
        else
        {
            Transition(this.useGemStateLink, true);
        }
		
		base.OnStateBegin();
	}
}
