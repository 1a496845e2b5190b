using System;

namespace MelsaVia
{
	/// <summary>
	/// Base for Color commands: the name of the object and the colour as r, g, b, a from 0 to 1 (1
	/// when left out).
	/// </summary>
	[Serializable()]
	public abstract class ColorParameter : AbstractParameter
	{
		public string name;
		public float r;
		public float g;
		public float b;
		public float a;

		public ColorParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			name = (string)tag.GetValue("name", typeof(string));
			r = (float)tag.GetValue("r", 1f, typeof(float));
			g = (float)tag.GetValue("g", 1f, typeof(float));
			b = (float)tag.GetValue("b", 1f, typeof(float));
			a = (float)tag.GetValue("a", 1f, typeof(float));
		}
	}
}
