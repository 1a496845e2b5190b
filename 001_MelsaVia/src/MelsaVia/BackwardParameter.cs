/*
 * Abstract parameter that reads a name and a sync flag from a scenario tag and keeps both through
 * ISerializable round trips. The keys "name" and "sync" must match in the tag constructor, the
 * deserialization constructor and GetObjectData.
 */
using System;
using System.Runtime.Serialization;

namespace MelsaVia
{
	[Serializable()]
	public abstract class BackwardParameter : AbstractParameter
	{
		public string name;
		public bool sync;
		
		public BackwardParameter(IScenarioTag tag, int lineNum):base(tag, lineNum)
		{
			// Unlike sync, name is read with no fallback value passed in.
			name = (string)tag.GetValue("name", typeof(string));
			
			// sync is false when the tag omits it.
			sync = (bool)tag.GetValue("sync",false, typeof(bool));
		}
		
		// デシリアライズ対象のクラスが [Serializable] 属性で、
		// ISerializable を実装し、
		// また、そのコンストラクタが public アクセス可能で、
		// 基底クラスのコンストラクタを呼び出していることの３つの条件を満たす必要有
		public BackwardParameter(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			name = (string)info.GetValue("name", typeof(string));
			sync = (bool)info.GetValue("sync", typeof(bool));
		}
		
		// ISerializable の実装メソッド
		// シリアル化を行う場合、このメソッドをオーバーライド必要有
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base values are added first; the keys used here must be the ones the deserialization
			// constructor reads.
			base.GetObjectData(info, context);
			info.AddValue("name", name);
			info.AddValue("sync", sync);
		}


	}
}
