/*
 * Abstract parameter that adds a sync flag to the base parameter. The flag is read from a scenario
 * tag, defaulting to false, or from serialized data. It is stored under the key "sync".
 */
using UnityEngine;
using System.Runtime.Serialization;

namespace MelsaVia{
	[System.Serializable]
	public abstract class OutAtOnceParameter :AbstractParameter {
		public bool sync;

		public OutAtOnceParameter (IScenarioTag tag, int lineNum):base(tag, lineNum){
			sync = (bool)tag.GetValue ("sync", false, typeof(bool));
		}

		public OutAtOnceParameter(SerializationInfo info, StreamingContext context):base(info, context){
			// The key must match the one written in GetObjectData.
			sync = (bool)info.GetValue ("sync", typeof(bool));
		}

		public override void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue ("sync", sync);
		}
	}
}
