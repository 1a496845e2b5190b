/// <summary>
/// A key item the player holds, as the quest list keeps it for the battle start conditions.
/// </summary>
public class BattleKeyItem
{
    public int masterItemId;
    public int num;
}
