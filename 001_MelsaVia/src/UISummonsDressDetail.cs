/// <summary>
/// The dress menu as the summon screen shows a summoned dress: the same parts, shown as the
/// screen's background.
/// </summary>
public class UISummonsDressDetail : UIDressMenu
{
}
