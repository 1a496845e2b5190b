/*
 * Specializes AlphaOutAtOnceComponent for MonologMessageObject, passing processor, config and
 * parameter to the base with nothing overridden.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class MonologMessageShowToHideComponent : AlphaOutAtOnceComponent<MonologMessageObject>
    {
		public MonologMessageShowToHideComponent(Processor processor, Config config, MonologMessageShowToHideParameter parameter)
		: base(processor, config, parameter) { }
	}
}
