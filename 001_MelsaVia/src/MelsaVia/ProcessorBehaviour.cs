using UnityEngine;

namespace MelsaVia
{
	/// <summary>
	/// Drives a processor from the frame loop and passes the reader's taps to it.
	/// </summary>
	public class ProcessorBehaviour : MonoBehaviour
	{
		public Processor processor;

		void Update()
		{
			processor.Update();
		}

		void OnClick()
		{
			processor.Tap();
		}
	}
}
