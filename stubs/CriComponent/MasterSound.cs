// Stand-in for the sound table that CRI sound's helpers read: each clip's key and length in seconds.
public class MasterSound
{
	public class Param
	{
		public string soundKey;
		public float playTime;
	}
}
