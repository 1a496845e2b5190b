/*
 * Binds AnimationBackwardComponent to BalloonMessageObject, passing processor, config and
 * parameter through unchanged and adding no behavior of its own.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class BalloonMessageLogComponent : AnimationBackwardComponent<BalloonMessageObject>
	{
		public BalloonMessageLogComponent(Processor processor, Config config, BalloonMessageLogParameter parameter)
		: base(processor, config, parameter)
		{
		}
	}
}
