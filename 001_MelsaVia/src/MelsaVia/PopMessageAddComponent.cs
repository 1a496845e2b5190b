using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class PopMessageAddComponent : MessageAddComponent<PopMessageObject>
	{
		public PopMessageAddComponent(Processor processor, Config config, MessageAddParameter parameter)
			: base(processor, config, parameter) { }

		/// <summary>
		/// Replaces the base start, so only the wrapped text is added here; then the script goes on.
		/// </summary>
		public override void Start()
		{
            var instance = processor.GetInstance<PopMessageObject>(name);
			if (instance != null)
			{
                // The message is wrapped in a colour tag and its closing tag before it is added.
                var text = "[4D2C03]" + message + "[-]";
                instance.AddMessage(text);
            }
			MoveNext();
		}
	}
}
