namespace MelsaVia
{
	/// <summary>
	/// MEの生成
	/// </summary>
	public class SoundPlayerMENewComponent : SoundPlayerNewComponent
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="processor">プロセッサ</param>
		/// <param name="config">コンフィグ</param>
		/// <param name="parameter">パラメータ</param>
		public SoundPlayerMENewComponent(Processor processor, Config config, SoundPlayerMENewParameter parameter) : base(processor, config, parameter)
		{
		}

		/// <summary>
		/// 処理開始
		/// </summary>
		public override void Start()
		{
			// Creates the ME object and hands it this component. The scenario does not advance
			// here.
			processor.Instantiate<SoundPlayerMEObject, SoundPlayerMENewComponent>(this);
		}
	}
}
