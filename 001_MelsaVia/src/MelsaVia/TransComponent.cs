/*
 * On Start, turns the parameter's x, y and z (each 0 when omitted) into a Vector3 and gives Play
 * the named object together with a Trans call.
 */
using UnityEngine;

namespace MelsaVia
{
	/// <summary>
	/// Moves the named object to a position.
	/// </summary>
	public class TransComponent<T> : AbstractComponent where T : class, ITransObject
	{
		private TransParameter parameter;

		public TransComponent(Processor processor, Config config, TransParameter parameter) : base(processor, config)
		{
			this.parameter = parameter;
		}

		public override void Start()
		{
			var position = new Vector3(parameter.x, parameter.y, parameter.z);
			// Play supplies the callback, which is passed to Trans with the duration and easing.
			Play(Named<T>(parameter.name), parameter.sync, (obj, callback) => obj.Trans(position, parameter.time, parameter.type, callback));
		}
	}
}
