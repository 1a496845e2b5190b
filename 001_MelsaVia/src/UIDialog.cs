using NGUIComponents;

/// <summary>
/// A dialog panel shown over the screen, such as the tips shown on a game over.
/// </summary>
public class UIDialog : UIClassBase
{
}
