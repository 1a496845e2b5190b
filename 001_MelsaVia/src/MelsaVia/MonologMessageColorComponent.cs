/*
 * Specializes ColorComponent for MonologMessageObject, forwarding every constructor argument to
 * the base with no overrides.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class MonologMessageColorComponent : ColorComponent<MonologMessageObject>
	{
		public MonologMessageColorComponent(Processor processor, Config config, MonologMessageColorParameter parameter)
			: base(processor, config, parameter) { }
	}
}
