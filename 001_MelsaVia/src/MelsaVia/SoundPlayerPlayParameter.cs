using System;

namespace MelsaVia
{
	/// <summary>
	/// プレイのパラメータ: the name of the player and the key of the sound.
	/// </summary>
	[Serializable()]
	public abstract class SoundPlayerPlayParameter : AbstractParameter
	{
		public string name;
		public string soundKey;

		public SoundPlayerPlayParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			name = (string)tag.GetValue("name", typeof(string));
			soundKey = (string)tag.GetValue("soundKey", null, typeof(string));
		}
	}
}
