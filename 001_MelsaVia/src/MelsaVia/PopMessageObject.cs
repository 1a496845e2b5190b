namespace MelsaVia
{
	/// <summary>
	/// A pop-up message box: made hidden, filled by PopMessageAdd, shown by PopMessageShow.
	/// </summary>
	public class PopMessageObject : MessageObject
	{
		protected override float startAlpha
		{
			get { return 0f; }
		}
	}
}
