/*
 * Abstract parameter that adds one sync flag to AbstractParameter, read from a scenario tag and
 * restored through ISerializable. Unlike InParameter it reads no name, and the Alpha and Animation
 * all-at-once in parameters build on it.
 */
using System;
using System.Runtime.Serialization;

namespace MelsaVia
{
	[Serializable()]
	public abstract class InAtOnceParameter : AbstractParameter
	{
		public bool sync;
		
		public InAtOnceParameter(IScenarioTag tag, int lineNum):base(tag, lineNum)
		{
			// A tag without sync gives false.
			sync = (bool)tag.GetValue("sync",false, typeof(bool));
		}
		
		// デシリアライズ対象のクラスが [Serializable] 属性で、
		// ISerializable を実装し、
		// また、そのコンストラクタが public アクセス可能で、
		// 基底クラスのコンストラクタを呼び出していることの３つの条件を満たす必要有
		public InAtOnceParameter(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			sync = (bool)info.GetValue("sync", typeof(bool));
		}
		
		// ISerializable の実装メソッド
		// シリアル化を行う場合、このメソッドをオーバーライド必要有
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base values go in first, then sync under the key the deserialization constructor
			// reads back.
			base.GetObjectData(info, context);
			info.AddValue("sync", sync);
		}


	}
}
