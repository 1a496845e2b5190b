namespace MelsaVia
{
	/// <summary>
	/// A collider that takes the screen's input while it is there.
	/// </summary>
	public class ReverseColliderObject : ScenarioObject
	{
	}
}
