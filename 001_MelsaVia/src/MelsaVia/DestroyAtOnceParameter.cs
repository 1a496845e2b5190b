/*
 * Abstract AbstractParameter subclass whose constructors only forward to the base. Its sync field
 * is set by neither constructor and is not written here, so it keeps the default false unless
 * assigned elsewhere.
 */
using System;
using System.Runtime.Serialization;

namespace MelsaVia
{
	[Serializable()]
	public abstract class DestroyAtOnceParameter : AbstractParameter
	{
		public bool sync;
		
		public DestroyAtOnceParameter(IScenarioTag tag, int lineNum):base(tag, lineNum)
		{

		}
		
		// デシリアライズ対象のクラスが [Serializable] 属性で、
		// ISerializable を実装し、
		// また、そのコンストラクタが public アクセス可能で、
		// 基底クラスのコンストラクタを呼び出していることの３つの条件を満たす必要有
		public DestroyAtOnceParameter(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{

		}
		

	}
}
