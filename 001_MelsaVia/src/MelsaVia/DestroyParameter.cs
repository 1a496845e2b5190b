using System;

namespace MelsaVia
{
	/// <summary>
	/// Base for Remove commands: the name of the object to remove.
	/// </summary>
	[Serializable()]
	public abstract class DestroyParameter : AbstractParameter
	{
		public string name;

		public DestroyParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			name = (string)tag.GetValue("name", typeof(string));
		}
	}
}
