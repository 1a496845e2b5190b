using Arbor;
using UnityEngine;

/// <summary>
/// A battle started from the battle select screen: its nested states handle a start error and the
/// battle's result, then NextState leaves it.
/// </summary>
public class BattleSelectBattleGameState : GenericMagicStateBehaviour<BattleSelectState>
{
	[SerializeField] private StateLink nextState;

	/// <summary>
	/// Why the battle could not start; 0 when it started.
	/// </summary>
	public int startBattleError;

	public BattleResult battleResult;

	public void NextState()
	{
		Transition(nextState);
	}
}
