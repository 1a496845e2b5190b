/// <summary>
/// Lists five attack sequence kinds; Normal is first, so it is the default value.
/// </summary>
public enum AttackSequenceType
{
    Normal,
    Dash,
    Jump,
    JustGood,
    JustPerfect
}
