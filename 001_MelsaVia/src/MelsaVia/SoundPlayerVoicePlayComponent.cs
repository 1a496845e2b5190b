/*
 * Plays the named voice object's sound key and, unless the key contains "common", sets the
 * processor's auto-wait time from the sound's play time in the master table. It then always
 * advances with MoveNext, even when no object or key exists.
 */
namespace MelsaVia
{
	/// <summary>
	/// Voiceオブジェクトのプレイ
	/// </summary>
	public class SoundPlayerVoicePlayComponent : SoundPlayerPlayComponent
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="processor">プロセッサ</param>
		/// <param name="config">コンフィグ</param>
		/// <param name="parameter">パラメータ</param>
		public SoundPlayerVoicePlayComponent(Processor processor, Config config, SoundPlayerVoicePlayParameter parameter) : base(processor, config, parameter)
		{
			this.config = config;
		}

		/// <summary>
		/// コンフィグ
		/// </summary>
		public Config config { get; private set; }

		/// <summary>
		/// 処理開始
		/// </summary>
		public override void Start()
		{
			base.Start();
			SoundPlayerVoiceObject obj = processor.GetInstance<SoundPlayerVoiceObject>(name);
			if (obj != null && !string.IsNullOrEmpty(soundKey))
			{
				if(soundKey.IndexOf("common") >= 0)
				{
				}
				else
				{
					MasterSound.Param param;
					float time = 0f;
					if(CriComponent.SoundUtility.masterSound.TryGetValue(soundKey, out param))
					{
						time = param.playTime;
					}
					// Wait is play time plus the configured adjustment, e.g. 2.5 + 0.3 = 2.8; an
					// unknown key gives only the adjustment.
					processor.localWaitTime = time + ((MagicConfig)config).adjustAutoWaitTimeSound;
					processor.isSetAutoWaitTime = true;
				}
				obj.Play(soundKey);
			}
			MoveNext();
		}
	}
}
