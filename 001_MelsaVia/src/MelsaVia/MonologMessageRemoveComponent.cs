/*
 * Specializes DestroyComponent for MonologMessageObject, forwarding every constructor argument to
 * the base with no overrides.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class MonologMessageRemoveComponent : DestroyComponent<MonologMessageObject>
    {
		public MonologMessageRemoveComponent(Processor processor, Config config, MonologMessageRemoveParameter parameter)
			: base(processor, config, parameter) { }
	}
}
