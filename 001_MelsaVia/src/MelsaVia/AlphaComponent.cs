/*
 * Start looks the name up once; if nothing has it, Play gets an empty list and the script goes on
 * at once, whether sync is set or not.
 */
namespace MelsaVia
{
	/// <summary>
	/// Fades the named object to an alpha.
	/// </summary>
	public class AlphaComponent<T> : AbstractComponent where T : class, IAlphaObject
	{
		private AlphaParameter parameter;

		public AlphaComponent(Processor processor, Config config, AlphaParameter parameter) : base(processor, config)
		{
			this.parameter = parameter;
		}

		public override void Start()
		{
			Play(Named<T>(parameter.name), parameter.sync, (obj, callback) => obj.Alpha(parameter.alpha, parameter.time, parameter.type, callback));
		}
	}
}
