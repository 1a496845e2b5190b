/*
 * Abstract OutAtOnceParameter subclass that adds no state: both constructors only forward their
 * arguments, and serialization is left wholly to the inherited GetObjectData.
 */
using System;
using System.Runtime.Serialization;

namespace MelsaVia
{
	[Serializable()]
	public abstract class AnimationOutAtOnceParameter : OutAtOnceParameter
	{

		
		public AnimationOutAtOnceParameter(IScenarioTag tag, int lineNum):base(tag, lineNum)
		{

		}
		
		// デシリアライズ対象のクラスが [Serializable] 属性で、
		// ISerializable を実装し、
		// また、そのコンストラクタが public アクセス可能で、
		// 基底クラスのコンストラクタを呼び出していることの３つの条件を満たす必要有
		public AnimationOutAtOnceParameter(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{

		}


	}
}
