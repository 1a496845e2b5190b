using System;

namespace Aries.Common
{
	/// <summary>
	/// Marks a class that travels to or from the server.
	/// </summary>
	public interface IStructure
	{
	}

	/// <summary>
	/// Marks a server data class for the MessagePack type map; fields travel by name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class MsgpackTypemapAttribute : Attribute
	{
	}
}
