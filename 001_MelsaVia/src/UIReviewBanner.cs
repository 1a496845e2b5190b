using NGUIComponents;

/// <summary>
/// The store review banner; the raid list only keeps a field of this type.
/// </summary>
public class UIReviewBanner : UIClassBase
{
}
