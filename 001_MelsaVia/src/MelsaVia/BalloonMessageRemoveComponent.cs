/*
 * Specializes DestroyComponent for BalloonMessageObject, handing processor, config and parameter
 * to the base without overriding anything.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class BalloonMessageRemoveComponent : DestroyComponent<BalloonMessageObject>
    {
		public BalloonMessageRemoveComponent(Processor processor, Config config, BalloonMessageRemoveParameter parameter)
			: base(processor, config, parameter) { }
	}
}
