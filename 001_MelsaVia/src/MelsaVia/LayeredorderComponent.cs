namespace MelsaVia
{
	/// <summary>
	/// Sets the named object's order in its layer, then goes on.
	/// </summary>
	public class LayeredorderComponent<T> : AbstractComponent where T : class, ILayeredObject
	{
		private LayeredorderParameter parameter;

		public LayeredorderComponent(Processor processor, Config config, LayeredorderParameter parameter) : base(processor, config)
		{
			this.parameter = parameter;
		}

		public override void Start()
		{
			Play(Named<T>(parameter.name), false, (obj, callback) => obj.orderInLayer = parameter.order);
		}
	}
}
