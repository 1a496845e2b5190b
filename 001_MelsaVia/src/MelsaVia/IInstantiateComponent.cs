namespace MelsaVia
{
	/// <summary>
	/// A command that makes a scenario object; the processor keeps the object under this name.
	/// </summary>
	public interface IInstantiateComponent
	{
		string name { get; }
	}
}
