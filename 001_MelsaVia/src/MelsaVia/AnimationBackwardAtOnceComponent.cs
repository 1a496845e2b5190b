namespace MelsaVia
{
	/// <summary>
	/// Plays the animation to the log state of every object of the type.
	/// </summary>
	public class AnimationBackwardAtOnceComponent<T> : AbstractComponent where T : class, IBackwardObject
	{
		private bool sync;

		public AnimationBackwardAtOnceComponent(Processor processor, Config config, OutAtOnceParameter parameter) : base(processor, config)
		{
			sync = parameter.sync;
		}

		public override void Start()
		{
			Play(processor.GetInstances<T>(), sync, (obj, callback) => obj.Backward(callback));
		}
	}
}
