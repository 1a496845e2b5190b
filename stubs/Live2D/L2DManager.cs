// Stand-in for the Live2D framework's manager: the screen ratio that Live2D sizes are scaled by (0: unscaled).
public class L2DManager
{
	public static float ratio;
}
