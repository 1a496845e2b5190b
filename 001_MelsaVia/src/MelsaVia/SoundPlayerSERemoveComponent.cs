namespace MelsaVia
{
	/// <summary>
	/// SEの解放
	/// </summary>
	public class SoundPlayerSERemoveComponent : DestroyComponent<SoundPlayerSEObject>
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="processor">プロセッサ</param>
		/// <param name="config">コンフィグ</param>
		/// <param name="parameter">パラメータ</param>
		public SoundPlayerSERemoveComponent(Processor processor, Config config, SoundPlayerSERemoveParameter parameter) : base(processor, config, parameter)
		{
		}
	}
}
