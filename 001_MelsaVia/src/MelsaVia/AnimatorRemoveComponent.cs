/*
 * Specializes DestroyComponent for AnimatorObject; the constructor only forwards its arguments to
 * the base.
 */
using UnityEngine;
namespace MelsaVia
{
	public class AnimatorRemoveComponent : DestroyComponent<AnimatorObject>
	{
		public AnimatorRemoveComponent(Processor processor, Config config, AnimatorRemoveParameter parameter) : base(processor, config, parameter)
		{
		}
	}
}
