using NGUIComponents;

/// <summary>
/// The gem (らら石) dialog; the raid list only keeps a field of this type.
/// </summary>
public class UIHcDialog : UIClassBase
{
}
