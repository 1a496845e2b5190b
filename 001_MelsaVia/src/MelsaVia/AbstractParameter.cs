using System;
using System.Runtime.Serialization;

namespace MelsaVia
{
	/// <summary>
	/// One command of a script, read from its row; GetComponent makes the component that runs it.
	/// </summary>
	[Serializable()]
	public abstract class AbstractParameter : ISerializable
	{
		/// <summary>行番号</summary>
		public int lineNum;

		public AbstractParameter(IScenarioTag tag, int lineNum)
		{
			this.lineNum = lineNum;
		}

		public AbstractParameter(SerializationInfo info, StreamingContext context)
		{
			lineNum = (int)info.GetValue("lineNum", typeof(int));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("lineNum", lineNum);
		}

		public abstract AbstractComponent GetComponent(Processor processor, Config config);
	}
}
