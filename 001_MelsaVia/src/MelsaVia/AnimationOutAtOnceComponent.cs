namespace MelsaVia
{
	/// <summary>
	/// Plays the hide animation of every object of the type.
	/// </summary>
	public class AnimationOutAtOnceComponent<T> : AbstractComponent where T : class, IInOutObject
	{
		private bool sync;

		public AnimationOutAtOnceComponent(Processor processor, Config config, AnimationOutAtOnceParameter parameter) : base(processor, config)
		{
			sync = parameter.sync;
		}

		public override void Start()
		{
			Play(processor.GetInstances<T>(), sync, (obj, callback) => obj.Out(callback));
		}
	}
}
