namespace MelsaVia
{
	/// <summary>
	/// Voiceオブジェクトの停止
	/// </summary>
	public class SoundPlayerVoiceStopComponent : SoundPlayerStopComponent
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="processor">プロセッサ</param>
		/// <param name="config">コンフィグ</param>
		/// <param name="parameter">パラメータ</param>
		public SoundPlayerVoiceStopComponent(Processor processor, Config config, SoundPlayerVoiceStopParameter parameter) : base(processor, config, parameter)
		{
		}

		/// <summary>
		/// 処理開始
		/// </summary>
		public override void Start()
		{
			base.Start();
			SoundPlayerVoiceObject obj = processor.GetInstance<SoundPlayerVoiceObject>(name);
			// The scenario advances only when the named Voice object exists.
			if (obj != null)
			{
				obj.Stop();
				MoveNext();
			}
		}
	}
}
