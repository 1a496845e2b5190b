using System.Runtime.Serialization;

namespace MelsaVia
{
	/// <summary>
	/// 停止のパラメータ
	/// </summary>
	[System.Serializable]
	public class SoundPlayerBGMStopParameter : SoundPlayerStopParameter
	{
		/// <summary>レイヤー</summary>
		public int layer;

		/// <summary>時間</summary>
		public float time;

		/// <summary>同期</summary>
		public bool sync;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="tag">タグ</param>
		/// <param name="lineNum">タグの行番号</param>
		public SoundPlayerBGMStopParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			// Tag attributes that are left out fall back to layer 0, a time of 0 and sync false.
			// Values are unboxed with casts, so each default must match the declared field type.
			layer = (int)tag.GetValue("layer", 0, typeof(int));
			time = (float)tag.GetValue("time", 0f, typeof(float));
			sync = (bool)tag.GetValue("sync", false, typeof(bool));
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="info">情報</param>
		/// <param name="context">ストリーミング コンテキスト</param>
		public SoundPlayerBGMStopParameter(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// These keys must match the names written in GetObjectData. A restore fails if a key
			// is renamed on only one side.
			layer = (int)info.GetValue("layer", typeof(int));
			time = (float)info.GetValue("time", typeof(float));
			sync = (bool)info.GetValue("sync", typeof(bool));
		}

		/// <summary>
		/// オブジェクト データの取得
		/// </summary>
		/// <param name="info">情報</param>
		/// <param name="context">ストリーミング コンテキスト</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first, so the base and derived key sets must not share a
			// name.
			base.GetObjectData(info, context);

			info.AddValue("layer", layer);
			info.AddValue("time", time);
			info.AddValue("sync", sync);
		}

		/// <summary>
		/// コンポーネントの作成
		/// </summary>
		/// <param name="processor">プロセッサ</param>
		/// <param name="config">コンフィグ</param>
		/// <returns>生成したコンポーネント</returns>
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			return new SoundPlayerBGMStopComponent(processor, config, this);
		}
	}
}
