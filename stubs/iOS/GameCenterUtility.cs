// Stand-in for the Game Center plugin: no Game Center player is signed in here, so opening an
// achievement fails.
using System;

public static class GameCenterUtility
{
	public static void OpenAchievement(int achievementId, Action<int> onSuccess, Action onFailure)
	{
		if (onFailure != null)
		{
			onFailure();
		}
	}
}
