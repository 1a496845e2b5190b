namespace MelsaVia
{
	/// <summary>
	/// An inner-monologue box: shown when made, each MonologMessageAdd adds a line to it.
	/// </summary>
	public class MonologMessageObject : MessageObject
	{
	}
}
