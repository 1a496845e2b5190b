/*
 * Builds the colour once from the command's r, g, b and a, assigns it to the named object and goes
 * on.
 */
using UnityEngine;

namespace MelsaVia
{
	/// <summary>
	/// Sets the named object's colour, then goes on.
	/// </summary>
	public class ColorComponent<T> : AbstractComponent where T : class, IColorObject
	{
		private ColorParameter parameter;

		public ColorComponent(Processor processor, Config config, ColorParameter parameter) : base(processor, config)
		{
			this.parameter = parameter;
		}

		public override void Start()
		{
			var color = new Color(parameter.r, parameter.g, parameter.b, parameter.a);
			// Because sync is false, the null callback is never used and Play calls MoveNext right
			// after the assignment.
			Play(Named<T>(parameter.name), false, (obj, callback) => obj.color = color);
		}
	}
}
