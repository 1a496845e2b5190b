using NGUIComponents;
using UnityEngine;

/// <summary>
/// The battle's result, as a state nested in a state of the battle's flow: its own nested states
/// (the follow offer...) add their views to its layer, and the experience gained counts up on
/// its label.
/// </summary>
public class BattleGameResultState : GenericMagicStateBehaviour<MagicStateBehaviour>
{
	/// <summary>
	/// The layer the result's views are added to.
	/// </summary>
	public string viewObjectName;

	/// <summary>
	/// The experience gained in the battle.
	/// </summary>
	public int exp;

	[SerializeField] private XIUILabelCounter labelExp;

	/// <summary>
	/// Counts the experience label up to the experience gained.
	/// </summary>
	public void StartLabelExp()
	{
		labelExp.CountTo = exp;
	}
}
