using System;

namespace MelsaVia
{
	/// <summary>
	/// Base for Alpha commands: the name of the object, the alpha to fade to, the duration (1.0 when
	/// left out), the easing and the wait flag.
	/// </summary>
	[Serializable()]
	public abstract class AlphaParameter : InParameter
	{
		public float alpha;
		public float time;
		public GoEaseType type;

		public AlphaParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			alpha = (float)tag.GetValue("alpha", typeof(float));
			time = (float)tag.GetValue("time", 1.0f, typeof(float));
			type = (GoEaseType)(int)tag.GetValue("type", GoEaseType.Linear, typeof(GoEaseType));
		}
	}
}
