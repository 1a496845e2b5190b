namespace MelsaVia
{
	/// <summary>
	/// Voiceオブジェクト生成のコンポーネント
	/// </summary>
	public class SoundPlayerVoiceNewComponent : SoundPlayerNewComponent
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="processor">プロセッサ</param>
		/// <param name="config">コンフィグ</param>
		/// <param name="parameter">パラメータ</param>
		public SoundPlayerVoiceNewComponent(Processor processor, Config config, SoundPlayerVoiceNewParameter parameter) : base(processor, config, parameter)
		{
		}

		/// <summary>
		/// 処理開始
		/// </summary>
		public override void Start()
		{
			// Creates the Voice object and hands it this component. The scenario does not advance
			// here.
			processor.Instantiate<SoundPlayerVoiceObject, SoundPlayerVoiceNewComponent>(this);
		}
	}
}
