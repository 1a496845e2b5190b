namespace MelsaVia
{
	/// <summary>
	/// Removes every object of the type, then goes on.
	/// </summary>
	public class DestroyAtOnceComponent<T> : AbstractComponent where T : ScenarioObject
	{
		public DestroyAtOnceComponent(Processor processor, Config config, DestroyAtOnceParameter parameter) : base(processor, config)
		{
		}

		public override void Start()
		{
			foreach (T obj in processor.GetInstances<T>())
			{
				processor.Destroy(obj.gameObject.name);
			}
			MoveNext();
		}
	}
}
