using NGUIComponents;

/// <summary>
/// The pop-up shown when a battle is cleared.
/// </summary>
public class UIBattleFinish : UIClassBase
{
}
