using System;

namespace MelsaVia
{
	/// <summary>
	/// Base for Trans commands: the name of the object, the position x, y, z to move to (0 when left
	/// out), the duration (1.0 when left out), the easing and the wait flag.
	/// </summary>
	[Serializable()]
	public abstract class TransParameter : InParameter
	{
		public float x;
		public float y;
		public float z;
		public float time;
		public GoEaseType type;

		public TransParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			x = (float)tag.GetValue("x", 0f, typeof(float));
			y = (float)tag.GetValue("y", 0f, typeof(float));
			z = (float)tag.GetValue("z", 0f, typeof(float));
			time = (float)tag.GetValue("time", 1.0f, typeof(float));
			type = (GoEaseType)(int)tag.GetValue("type", GoEaseType.Linear, typeof(GoEaseType));
		}
	}
}
