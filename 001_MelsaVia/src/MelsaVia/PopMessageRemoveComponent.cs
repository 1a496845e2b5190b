/*
 * Specializes DestroyComponent for PopMessageObject, forwarding constructor arguments unchanged
 * with no overrides.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class PopMessageRemoveComponent : DestroyComponent<PopMessageObject>
	{
		public PopMessageRemoveComponent(Processor processor, Config config, PopMessageRemoveParameter parameter)
			: base(processor, config, parameter) { }
	}
}
