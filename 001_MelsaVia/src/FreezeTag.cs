/// <summary>
/// フリーズタグ（フリーズを有効にするインスタンスが所属するグループ）
/// </summary>
public enum FreezeTag
{
    None,           //解凍(default)
    Player,         //Player
    Enemy,          //Enemy
    Bullet,         //Bullet
    CutScene,       //CutScene
    /// <summary>
    /// Values are explicit and leave gaps; stored values must keep their numbers.
    /// </summary>
    Effect = 7,     //Effect
    StageObject = 9,    //StageObject
    Camera,         //Camera
    Timer,          //Timer
    UI              //UI
}
