using System;

namespace MelsaVia
{
	/// <summary>
	/// Base for New commands: the name the new object is kept under.
	/// </summary>
	[Serializable()]
	public abstract class NewParameter : AbstractParameter
	{
		public string name;

		public NewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			name = (string)tag.GetValue("name", typeof(string));
		}
	}

	/// <summary>
	/// A New command whose object needs nothing but its name.
	/// </summary>
	[Serializable()]
	public abstract class NewParameter<T> : NewParameter where T : ScenarioObject
	{
		public NewParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
		}

		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new NewComponent<T>(processor, config, this);
		}
	}
}
