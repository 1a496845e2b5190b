// Stand-in for GoKit's easing types; the scenario's fades and moves name only Linear (value 0).
public enum GoEaseType
{
	Linear
}
