/*
 * Sends a finished battle to an event-specific result state. A won battle with no consecutive
 * battles pending goes to rankingLink or raidLink depending on its event type. Every other case,
 * whether a loss, a battle in a consecutive run or some other event type, goes to otherLink.
 */
using UnityEngine;
using Arbor;

[AddBehaviourMenu("Magic/Battle/Select/BattleSelectBattleGameEventResultCheckState")]
public class BattleSelectBattleGameEventResultCheckState : GenericMagicStateBehaviour<BattleSelectBattleGameState>
{
    [SerializeField] private StateLink rankingLink;
    [SerializeField] private StateLink raidLink;
    [SerializeField] private StateLink otherLink;

    private bool isSkip
    {
        get
        {
            // 連戦中はスキップ
            if (parent.battleResult.continueCount > 0)
            {
                return true;
            }
            // Any result other than WIN, including a loss, also skips the event result states.
            if (parent.battleResult.resultType != MasterDefine.BattleResultType.WIN)
            {
                return true;
            }

            return false;
        }
    }

    public override void OnStateBegin()
    {
        if (!isSkip)
        {
            switch (parent.battleResult.eventType)
            {
                case MasterDefine.MasterWorld.EventType.Ranking:
                    Transition(rankingLink);
                    break;
                case MasterDefine.MasterWorld.EventType.Raid:
                    Transition(raidLink);
                    break;
                default:
                    Transition(otherLink);
                    break;
            }
        }
        else
        {
            Transition(otherLink);
        }
    }
}
