namespace MelsaVia
{
	/// <summary>
	/// MEの解放
	/// </summary>
	public class SoundPlayerMERemoveComponent : DestroyComponent<SoundPlayerMEObject>
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="processor">プロセッサ</param>
		/// <param name="config">コンフィグ</param>
		/// <param name="parameter">パラメータ</param>
		public SoundPlayerMERemoveComponent(Processor processor, Config config, SoundPlayerMERemoveParameter parameter) : base(processor, config, parameter)
		{
		}
	}
}
