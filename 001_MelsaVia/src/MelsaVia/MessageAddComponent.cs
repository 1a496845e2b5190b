namespace MelsaVia
{
	/// <summary>
	/// Adds a line to the named message object, then goes on.
	/// </summary>
	public class MessageAddComponent<T> : AbstractComponent where T : class, IMessageObject
	{
		protected string name;
		protected string message;

		public MessageAddComponent(Processor processor, Config config, MessageAddParameter parameter) : base(processor, config)
		{
			name = parameter.name;
			message = parameter.message;
		}

		public override void Start()
		{
			Play(Named<T>(name), false, (obj, callback) => obj.AddMessage(message));
		}
	}
}
