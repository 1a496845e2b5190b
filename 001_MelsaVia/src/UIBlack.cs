using System.Collections;
using NGUIComponents;
using UnityEngine;

/// <summary>
/// A black screen that fades in over the views below it.
/// </summary>
public class UIBlack : UIClassBase
{
	[SerializeField] private UIWidget black;

	/// <summary>
	/// Fades from clear to black over time seconds, one step per frame.
	/// </summary>
	public IEnumerator FadeInCoroutine(float time)
	{
		for (float elapsed = 0f; elapsed < time; elapsed += Time.deltaTime)
		{
			black.alpha = elapsed / time;
			yield return null;
		}
		black.alpha = 1f;
	}

	/// <summary>
	/// Removes the view after delay seconds.
	/// </summary>
	public void DelayRemove(float delay)
	{
		Invoke("Remove", delay);
	}
}
