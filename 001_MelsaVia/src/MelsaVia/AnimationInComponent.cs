/*
 * Copies name and sync from the parameter at construction, then Start runs In on the named object.
 * With sync, the script resumes only when In calls back.
 */
namespace MelsaVia
{
	/// <summary>
	/// Plays the named object's show animation.
	/// </summary>
	public class AnimationInComponent<T> : AbstractComponent where T : class, IInOutObject
	{
		protected string name;
		private bool sync;

		public AnimationInComponent(Processor processor, Config config, AnimationInParameter parameter) : base(processor, config)
		{
			name = parameter.name;
			sync = parameter.sync;
		}

		public override void Start()
		{
			Play(Named<T>(name), sync, (obj, callback) => obj.In(callback));
		}
	}
}
