/*
 * Specializes AlphaComponent for AnimatorObject; the constructor only forwards its arguments to
 * the base.
 */
using UnityEngine;
namespace MelsaVia
{
	public class AnimatorAlphaComponent : AlphaComponent<AnimatorObject>
	{
		public AnimatorAlphaComponent(Processor processor, Config config, AnimatorAlphaParameter parameter) : base(processor, config, parameter)
		{
		}
	}
}
