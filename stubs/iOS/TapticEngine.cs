// Stand-in for the Taptic Engine plugin (iOS haptic feedback): no device vibrates here, so it keeps
// the feedbacks fired, in order.
using System.Collections.Generic;

public static class TapticEngine
{
	public static readonly List<string> fired = new List<string>();

	public static void fireNotificationSuccessFeedback()
	{
		fired.Add("NotificationSuccess");
	}

	public static void fireNotificationWarningFeedback()
	{
		fired.Add("NotificationWarning");
	}
}
