namespace MelsaVia
{
	/// <summary>
	/// サウンドプレイヤー生成の基底: each kind makes its own player object in Start.
	/// </summary>
	public class SoundPlayerNewComponent : AbstractComponent, IInstantiateComponent
	{
		public string name { get; private set; }

		public SoundPlayerNewComponent(Processor processor, Config config, NewParameter parameter) : base(processor, config)
		{
			name = parameter.name;
		}
	}
}
