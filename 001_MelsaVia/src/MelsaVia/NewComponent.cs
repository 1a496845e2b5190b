namespace MelsaVia
{
	/// <summary>
	/// Makes an object of the type under the command's name; the processor goes on once it is made.
	/// </summary>
	public class NewComponent<T> : AbstractComponent, IInstantiateComponent where T : ScenarioObject
	{
		public NewParameter parameter { get; private set; }

		public string name
		{
			get { return parameter.name; }
		}

		public NewComponent(Processor processor, Config config, NewParameter parameter) : base(processor, config)
		{
			this.parameter = parameter;
		}

		public override void Start()
		{
			processor.Instantiate<T, NewComponent<T>>(this);
		}
	}
}
