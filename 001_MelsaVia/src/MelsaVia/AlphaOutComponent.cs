/*
 * Looks up one object by name and runs Out with the command's time and easing. An unknown name
 * gives an empty list, so the script goes on without waiting.
 */
namespace MelsaVia
{
	/// <summary>
	/// Fades the named object out.
	/// </summary>
	public class AlphaOutComponent<T> : AbstractComponent where T : class, IAlphaInOutObject
	{
		private AlphaOutParameter parameter;

		public AlphaOutComponent(Processor processor, Config config, AlphaOutParameter parameter) : base(processor, config)
		{
			this.parameter = parameter;
		}

		public override void Start()
		{
			Play(Named<T>(parameter.name), parameter.sync, (obj, callback) => obj.Out(parameter.time, parameter.type, callback));
		}
	}
}
