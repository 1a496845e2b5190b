namespace MelsaVia
{
	/// <summary>
	/// Voiceオブジェクトの解放
	/// </summary>
	public class SoundPlayerVoiceRemoveComponent : DestroyComponent<SoundPlayerVoiceObject>
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="processor">プロセッサ</param>
		/// <param name="config">コンフィグ</param>
		/// <param name="parameter">パラメータ</param>
		public SoundPlayerVoiceRemoveComponent(Processor processor, Config config, SoundPlayerVoiceRemoveParameter parameter) : base(processor, config, parameter)
		{
		}
	}
}
