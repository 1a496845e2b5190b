/*
 * Specializes DestroyAtOnceComponent for MonologMessageObject; the constructor hands processor,
 * config and its own parameter type to the base and adds nothing else.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	/// <summary>
	/// Destroys every monologue box immediately.
	/// </summary>
	public class MonologMessageRemoveAtOnceComponent : DestroyAtOnceComponent<MonologMessageObject>
    {
		public MonologMessageRemoveAtOnceComponent(Processor processor, Config config, MonologMessageRemoveAtOnceParameter parameter)
			: base(processor, config, parameter) { }
	}
}
