/*
 * Specializes TransComponent for AnimatorObject; the constructor only forwards its arguments to
 * the base.
 */
using UnityEngine;
namespace MelsaVia
{
	public class AnimatorTransComponent : TransComponent<AnimatorObject>
	{
		public AnimatorTransComponent(Processor processor, Config config, AnimatorTransParameter parameter) : base(processor, config, parameter)
		{
		}
	}
}
