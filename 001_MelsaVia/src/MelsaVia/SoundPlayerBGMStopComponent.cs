using System.Collections;
using CriComponent;
using UnityEngine;

namespace MelsaVia
{
	/// <summary>
	/// BGMの停止: stops the music; with sync the script waits the fade time before it goes on.
	/// </summary>
	public class SoundPlayerBGMStopComponent : SoundPlayerStopComponent
	{
		private SoundPlayerBGMStopParameter parameter;

		public SoundPlayerBGMStopComponent(Processor processor, Config config, SoundPlayerBGMStopParameter parameter) : base(processor, config, parameter)
		{
			this.parameter = parameter;
		}

		public override void Start()
		{
			SoundManager.Stop(SoundType.BGM);
			if (parameter.sync)
			{
				processor.root.GetComponent<ProcessorBehaviour>().StartCoroutine(Wait());
			}
			else
			{
				MoveNext();
			}
		}

		private IEnumerator Wait()
		{
			yield return new WaitForSeconds(parameter.time);
			MoveNext();
		}
	}
}
