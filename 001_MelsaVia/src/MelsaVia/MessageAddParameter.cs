using System;

namespace MelsaVia
{
	/// <summary>
	/// Base for MessageAdd commands: the name of the message object and the line to add.
	/// </summary>
	[Serializable()]
	public abstract class MessageAddParameter : AbstractParameter
	{
		public string name;
		public string message;

		public MessageAddParameter(IScenarioTag tag, int lineNum) : base(tag, lineNum)
		{
			name = (string)tag.GetValue("name", typeof(string));
			message = (string)tag.GetValue("message", typeof(string));
		}
	}
}
