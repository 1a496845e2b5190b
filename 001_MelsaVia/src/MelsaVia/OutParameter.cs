/*
 * Abstract parameter that carries a name and a sync flag. Both are filled from a scenario tag or
 * from serialized data. They are written back under "name" and "sync" after the base class's
 * values.
 */
using UnityEngine;
using System.Runtime.Serialization;

namespace MelsaVia{
	[System.Serializable]
	public abstract class OutParameter :AbstractParameter {
		public string name = null;
		public bool sync;

		public OutParameter (IScenarioTag tag, int lineNum):base(tag, lineNum){
			// Unlike sync, name is read with no default value.
			name = (string)tag.GetValue ("name", typeof(string));
			sync = (bool)tag.GetValue ("sync", false, typeof(bool));
		}

		public OutParameter(SerializationInfo info, StreamingContext context):base(info, context){
			name = (string)info.GetValue ("name", typeof(string));
			sync = (bool)info.GetValue ("sync", typeof(bool));
		}

		public override void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue ("name", name);
			info.AddValue ("sync", sync);
		}
	}
}
