using CriComponent;

namespace MelsaVia
{
	/// <summary>
	/// Plays one voice at a time, and stops it when removed.
	/// </summary>
	public class SoundPlayerVoiceObject : ScenarioObject
	{
		private SoundHandle handle;

		public void Play(string soundKey)
		{
			Stop();
			handle = SoundManager.Play(SoundType.VOICE, soundKey);
		}

		public void Stop()
		{
			if (handle != null)
			{
				handle.Stop();
				handle = null;
			}
		}

		void OnDestroy()
		{
			Stop();
		}
	}
}
