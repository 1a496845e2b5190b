/*
 * Start passes every instance the processor returns for T to Play. With sync, the script resumes
 * after the last Out callback, so three objects need three callbacks; with no objects, it resumes
 * at once.
 */
namespace MelsaVia
{
	/// <summary>
	/// Fades every object of the type out.
	/// </summary>
	public class AlphaOutAtOnceComponent<T> : AbstractComponent where T : class, IAlphaInOutObject
	{
		private AlphaOutAtOnceParameter parameter;

		public AlphaOutAtOnceComponent(Processor processor, Config config, AlphaOutAtOnceParameter parameter) : base(processor, config)
		{
			this.parameter = parameter;
		}

		public override void Start()
		{
			Play(processor.GetInstances<T>(), parameter.sync, (obj, callback) => obj.Out(parameter.time, parameter.type, callback));
		}
	}
}
