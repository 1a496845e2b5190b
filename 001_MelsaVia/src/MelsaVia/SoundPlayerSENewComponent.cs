namespace MelsaVia
{
	/// <summary>
	/// SEの生成
	/// </summary>
	public class SoundPlayerSENewComponent : SoundPlayerNewComponent
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="processor">プロセッサ</param>
		/// <param name="config">コンフィグ</param>
		/// <param name="parameter">パラメータ</param>
		public SoundPlayerSENewComponent(Processor processor, Config config, SoundPlayerSENewParameter parameter) : base(processor, config, parameter)
		{
		}

		/// <summary>
		/// 処理開始
		/// </summary>
		public override void Start()
		{
			// Creates the SE object and hands it this component. The scenario does not advance
			// here.
			processor.Instantiate<SoundPlayerSEObject, SoundPlayerSENewComponent>(this);
		}
	}
}
