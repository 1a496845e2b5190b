/// <summary>
/// Player is zero, so an unset load type reads as Player.
/// </summary>
public enum CharacterLoadType
{
    Player, //プレイヤー
    Enemy   //敵
}
