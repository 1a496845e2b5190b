namespace Aries.Http
{
	/// <summary>
	/// A logical error the server answers with a non-200 status.
	/// </summary>
	public class TelvonexResError
	{
		public int code;
	}

	/// <summary>
	/// The same error, as the Pokke API's callers name it.
	/// </summary>
	public class PokkeResError : TelvonexResError
	{
	}
}
