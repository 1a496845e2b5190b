namespace MelsaVia
{
	/// <summary>
	/// サウンドプレイヤーのプレイの基底: the named player and the key of the sound to play.
	/// </summary>
	public class SoundPlayerPlayComponent : AbstractComponent
	{
		protected string name;
		protected string soundKey;

		public SoundPlayerPlayComponent(Processor processor, Config config, SoundPlayerPlayParameter parameter) : base(processor, config)
		{
			name = parameter.name;
			soundKey = parameter.soundKey;
		}
	}
}
