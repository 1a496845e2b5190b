namespace MelsaVia
{
	/// <summary>
	/// End of an If: goes on.
	/// </summary>
	public class EndIfComponent : AbstractComponent
	{
		public EndIfComponent(Processor processor, Config config, EndIfParameter parameter) : base(processor, config)
		{
		}

		public override void Start()
		{
			MoveNext();
		}
	}
}
