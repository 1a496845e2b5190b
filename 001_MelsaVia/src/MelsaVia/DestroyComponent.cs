namespace MelsaVia
{
	/// <summary>
	/// Removes the named object of the type, then goes on.
	/// </summary>
	public class DestroyComponent<T> : AbstractComponent where T : ScenarioObject
	{
		protected string name;

		public DestroyComponent(Processor processor, Config config, DestroyParameter parameter) : base(processor, config)
		{
			name = parameter.name;
		}

		public override void Start()
		{
			if (processor.GetInstance<T>(name) != null)
			{
				processor.Destroy(name);
			}
			MoveNext();
		}
	}
}
