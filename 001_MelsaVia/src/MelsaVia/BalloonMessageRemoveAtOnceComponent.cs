using UnityEngine;
using LitJson;

namespace MelsaVia
{
	/// <summary>
	/// Destroys every balloon message immediately, with no out animation.
	/// </summary>
	public class BalloonMessageRemoveAtOnceComponent : DestroyAtOnceComponent<BalloonMessageObject>
    {
		public BalloonMessageRemoveAtOnceComponent(Processor processor, Config config, BalloonMessageRemoveAtOnceParameter parameter)
			: base(processor, config, parameter) { }
	}
}
