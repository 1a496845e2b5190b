// Stand-in for the CRI sound middleware's SoundManager: keeps the list of sounds playing; nothing is heard.
using System.Collections.Generic;

namespace CriComponent
{
	public enum SoundType { SE, VOICE, BGM }

	/// <summary>A sound started by Play; Stop ends it.</summary>
	public class SoundHandle
	{
		public SoundType type;
		public string cueName;
		public bool loop;

		public void Stop() { SoundManager.playing.Remove(this); }
	}

	public static class SoundManager
	{
		/// <summary>The sounds playing now, oldest first.</summary>
		public static readonly List<SoundHandle> playing = new List<SoundHandle>();

		public static SoundHandle Play(SoundType type, string cueName, bool loop = false)
		{
			var handle = new SoundHandle { type = type, cueName = cueName, loop = loop };
			playing.Add(handle);
			return handle;
		}

		public static void StopSE() { playing.RemoveAll(h => h.type == SoundType.SE); }

		public static void Stop(SoundType type) { playing.RemoveAll(h => h.type == type); }

		/// <summary>True while a screen asked to keep the BGM playing through its loading; ResetIsKeepBGM ends that.</summary>
		public static bool isKeepBGM;

		public static void ResetIsKeepBGM() { isKeepBGM = false; }
	}
}
