using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// A master table: its rows, saved and restored under the key "param".
/// </summary>
public interface IMaster<T> : ISerializable
{
	List<T> param { get; }
}
