/*
 * Specializes AlphaOutComponent for MonologMessageObject, forwarding every constructor argument to
 * the base with no overrides.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class MonologMessageHideComponent : AlphaOutComponent<MonologMessageObject>
	{
		public MonologMessageHideComponent(Processor processor, Config config, MonologMessageHideParameter parameter)
			: base(processor, config, parameter) { }
	}
}
