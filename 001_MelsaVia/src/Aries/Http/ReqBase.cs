namespace Aries.Http
{
	/// <summary>
	/// Base of every request; its public fields travel by name.
	/// </summary>
	public class ReqBase
	{
	}

	/// <summary>Marks a request of the Telvonex API.</summary>
	public interface TelvonexReqBase { }

	/// <summary>Marks a request of the Pokke API.</summary>
	public interface PokkeReqBase { }
}
