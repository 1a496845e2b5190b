/*
 * Specializes MessageAddComponent for MonologMessageObject, forwarding every constructor argument
 * to the base with no overrides.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class MonologMessageAddComponent : MessageAddComponent<MonologMessageObject>
	{
		public MonologMessageAddComponent(Processor processor, Config config, MonologMessageAddParameter parameter)
			: base(processor, config, parameter) { }
	}
}
