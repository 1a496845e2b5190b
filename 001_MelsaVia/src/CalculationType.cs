/// <summary>
/// Names calculation variants; None is explicitly zero, so an uninitialized field of this type
/// reads as None.
/// </summary>
public enum CalculationType
{
    None = 0,
    IgnoreDefense,
    MpDamage,
    Constant
}
