/*
 * Both static entry points have empty bodies, so calls return at once without invoking either
 * callback.
 */
using System;

public class AtlasUtility
{
    /// <summary>
    /// The private constructor keeps the class static-only.
    /// </summary>
    private AtlasUtility()
    {
    }

    public static void Initialize(ApplicationData applicationData, Action onSuccess = null, Action<string, string> onFailure = null)
    {
    }

    public static void SendDeviceInfo(string userId, Action onSuccess = null, Action<string, string> onFailure = null)
    {
    }
}
