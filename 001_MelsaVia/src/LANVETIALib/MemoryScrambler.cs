namespace LANVETIALib
{
	/// <summary>
	/// Holds a number for the battle code; read back through value or the implicit conversion.
	/// </summary>
	public class MemoryScrambler<T>
	{
		public T value { get; set; }

		public static implicit operator T(MemoryScrambler<T> scrambler)
		{
			return scrambler.value;
		}
	}

	public class IntMemoryScrambler : MemoryScrambler<int>
	{
	}

	public class FloatMemoryScrambler : MemoryScrambler<float>
	{
	}
}
