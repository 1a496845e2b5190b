using System.Collections.Generic;

namespace MelsaVia
{
	public interface IMessageObject
	{
		void AddMessage(string message);

		/// <summary>A copy of the lines added so far</summary>
		List<string> GetMessage();
	}
}
