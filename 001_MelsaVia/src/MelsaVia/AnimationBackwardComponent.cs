namespace MelsaVia
{
	/// <summary>
	/// Plays the named object's animation to the log state.
	/// </summary>
	public class AnimationBackwardComponent<T> : AbstractComponent where T : class, IBackwardObject
	{
		private string name;
		private bool sync;

		public AnimationBackwardComponent(Processor processor, Config config, BackwardParameter parameter) : base(processor, config)
		{
			name = parameter.name;
			sync = parameter.sync;
		}

		public override void Start()
		{
			Play(Named<T>(name), sync, (obj, callback) => obj.Backward(callback));
		}
	}
}
