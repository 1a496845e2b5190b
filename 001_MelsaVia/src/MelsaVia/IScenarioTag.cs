namespace MelsaVia
{
	/// <summary>
	/// One command row of a script: its command name and its parameters by key.
	/// </summary>
	public interface IScenarioTag
	{
		string Name { get; }

		object GetValue(string key, System.Type type);

		object GetValue(string key, object defaultValue, System.Type type);

		string GetDebugString();
	}
}
