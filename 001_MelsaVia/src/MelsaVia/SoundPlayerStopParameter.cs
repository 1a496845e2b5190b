using System;
using System.Runtime.Serialization;

namespace MelsaVia
{
	/// <summary>
	/// 停止のパラメータ: the name of the player (null when left out, as for the music).
	/// </summary>
	[Serializable()]
	public abstract class SoundPlayerStopParameter : AbstractParameter
	{
		public string name;

		public SoundPlayerStopParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			name = (string)tag.GetValue("name", null, typeof(string));
		}

		public SoundPlayerStopParameter(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			name = (string)info.GetValue("name", typeof(string));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("name", name);
		}
	}
}
