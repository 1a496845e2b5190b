using System;
using System.Runtime.Serialization;

namespace MelsaVia
{
	/// <summary>
	/// Fade-out for a named target. It adds a duration and an easing type to the fields of
	/// OutParameter.
	/// </summary>
	[Serializable()]
	public abstract class AlphaOutParameter : OutParameter
	{
		public float time;
		public GoEaseType type;
		
		public AlphaOutParameter(IScenarioTag tag, int lineNum):base(tag, lineNum)
		{
			// When the tag omits time, the duration is 1.0.
			time = (float)tag.GetValue("time",  1.0f, typeof(float));
			// When the tag omits type, the easing is Linear. The value goes through int
			// before the enum cast.
			type = (GoEaseType)(int)tag.GetValue("type", GoEaseType.Linear, typeof(GoEaseType));
		}
		
		// デシリアライズ対象のクラスが [Serializable] 属性で、
		// ISerializable を実装し、
		// また、そのコンストラクタが public アクセス可能で、
		// 基底クラスのコンストラクタを呼び出していることの３つの条件を満たす必要有
		public AlphaOutParameter(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			time = (float)info.GetValue("time", typeof(float));
			type = (GoEaseType)(int)info.GetValue("type", typeof(GoEaseType));
		}
		
		// ISerializable の実装メソッド
		// シリアル化を行う場合、このメソッドをオーバーライド必要有
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The keys "time" and "type" must match the deserialization constructor. Renaming
			// either one breaks restoring saved data.
			base.GetObjectData(info, context);
			info.AddValue("time", time);
			info.AddValue("type", type);
		}


	}
}
