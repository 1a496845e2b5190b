using System;

namespace MelsaVia
{
	/// <summary>
	/// Base for Layer commands: the name of the object and its sorting layer (0 when left out).
	/// </summary>
	[Serializable()]
	public abstract class LayeredLayerParameter : AbstractParameter
	{
		public string name;
		public int layer;

		public LayeredLayerParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			name = (string)tag.GetValue("name", typeof(string));
			layer = (int)tag.GetValue("layer", 0, typeof(int));
		}
	}
}
