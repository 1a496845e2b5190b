namespace MelsaVia
{
	/// <summary>
	/// Settings handed to every parameter and component of a scenario.
	/// </summary>
	public class Config
	{
	}
}
