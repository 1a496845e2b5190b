namespace Magic
{
	/// <summary>
	/// Base of every response.
	/// </summary>
	public class MagicResBase
	{
	}
}
