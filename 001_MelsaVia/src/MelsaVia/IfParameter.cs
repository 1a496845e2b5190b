/*
 * Holds the condition expression of an if scenario tag, read from the tag's "exp" value or
 * restored from serialized data, and turns it into an IfComponent.
 */
using System;
using UnityEngine;
namespace MelsaVia
{
	[Serializable]
	public class IfParameter : AbstractParameter
	{
		public string exp;
		public IfParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			this.exp = (string)tag.GetValue("exp", typeof(string));
		}
		public IfParameter(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			this.exp = (string)info.GetValue("exp", typeof(string));
		}
		public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("exp", this.exp);
		}
		public override AbstractComponent GetComponent(Processor processor, Config config)
		{
			// Each call creates a new IfComponent, and every one of them receives this same
			// parameter instance.
			return new IfComponent(processor, config, this);
		}
	}
}
