namespace MelsaVia
{
	/// <summary>
	/// Puts the named object on a sorting layer, then goes on.
	/// </summary>
	public class LayeredLayerComponent<T> : AbstractComponent where T : class, ILayeredObject
	{
		private LayeredLayerParameter parameter;

		public LayeredLayerComponent(Processor processor, Config config, LayeredLayerParameter parameter) : base(processor, config)
		{
			this.parameter = parameter;
		}

		public override void Start()
		{
			Play(Named<T>(parameter.name), false, (obj, callback) => obj.sortingLayer = parameter.layer);
		}
	}
}
