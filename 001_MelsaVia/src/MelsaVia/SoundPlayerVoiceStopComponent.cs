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
			if (obj != null)
			{
				obj.Stop();
			}
			// Always runs, even when no object is found.
			MoveNext();
		}
	}
}
