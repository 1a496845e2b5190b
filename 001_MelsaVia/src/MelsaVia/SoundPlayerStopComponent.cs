/*
 * Copies the stop parameter's player name into a field for subclasses; it is null when the tag
 * omits name.
 */
namespace MelsaVia
{
	/// <summary>
	/// サウンドプレイヤーの停止の基底: the named player.
	/// </summary>
	public class SoundPlayerStopComponent : AbstractComponent
	{
		protected string name;

		public SoundPlayerStopComponent(Processor processor, Config config, SoundPlayerStopParameter parameter) : base(processor, config)
		{
			name = parameter.name;
		}
	}
}
