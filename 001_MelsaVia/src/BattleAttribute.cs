/// <summary>
/// 属性
/// </summary>
public enum BattleAttribute
{
    /// <summary>
    /// 無
    /// </summary>
    None = 0,

    /// <summary>
    /// 火
    /// </summary>
    Fire,

    /// <summary>
    /// 水
    /// </summary>
    Water,

    /// <summary>
    /// 風
    /// </summary>
    Wind,

    /// <summary>
    /// 光
    /// </summary>
    Light,

    /// <summary>
    /// 闇
    /// </summary>
    Dark
}

/// <summary>
/// 属性計算タイプ
/// </summary>
public enum BattleAttributeCalcType
{
    /// <summary>
    /// Normal is the default calculation, value zero, when no other case applies.
    /// </summary>
    Normal,                 //通常
    SamePlayer,             //同一プレイヤーによる消滅
    OtherCut,               //他カットでの消滅
    /// <summary>
    /// Combines the SamePlayer and OtherCut cases for a removal in another cut.
    /// </summary>
    SamePlayerOtherCut      //他カットでの同一プレイヤーによる消滅
}
