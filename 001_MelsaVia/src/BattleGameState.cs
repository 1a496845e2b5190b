using Magic;

/// <summary>
/// The battle itself, as a state; its nested states run the battle's end. Holds the selections
/// made before the battle.
/// </summary>
public class BattleGameState : MagicStateBehaviour, IBattleGameStateParamater
{
	public bool selectedTalksessionSkip { get; set; }
	public MasterWorld.Param selectedMasterWorld { get; set; }
	public int selectedPartyNo { get; set; }
	public int selectedEventLifeCount { get; set; }
	public UserData selectedHelperUserData { get; set; }
}
