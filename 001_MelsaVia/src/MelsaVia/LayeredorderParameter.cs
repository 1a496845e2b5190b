using System;

namespace MelsaVia
{
	/// <summary>
	/// Base for Order commands: the name of the object and its order in the layer (0 when left out).
	/// </summary>
	[Serializable()]
	public abstract class LayeredorderParameter : AbstractParameter
	{
		public string name;
		public int order;

		public LayeredorderParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			name = (string)tag.GetValue("name", typeof(string));
			order = (int)tag.GetValue("order", 0, typeof(int));
		}
	}
}
