using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace NGUIComponents
{
	/// <summary>
	/// The tweens on its object: enabling it plays them from the start; when all have finished it
	/// disables itself and runs onFinished (wired in the prefab).
	/// </summary>
	public class XIUITweenAnimator : MonoBehaviour
	{
		public List<EventDelegate> onFinished = new List<EventDelegate>();

		public TweenAlpha AlphaAnimator { get { return Tween<TweenAlpha>(); } }

		public TweenScale ScaleAnimator { get { return Tween<TweenScale>(); } }

		public TweenPosition PositionAnimator { get { return Tween<TweenPosition>(); } }

		private T Tween<T>() where T : UITweener
		{
			T tween = GetComponent<T>();
			if (tween == null)
			{
				tween = gameObject.AddComponent<T>();
				tween.enabled = false;
			}
			return tween;
		}

		private void OnEnable()
		{
			foreach (UITweener tween in GetComponents<UITweener>())
			{
				tween.PlayForward();
				tween.ResetToBeginning();
			}
			StartCoroutine(WaitFinished());
		}

		private IEnumerator WaitFinished()
		{
			do
			{
				yield return null;
			}
			while (Array.Exists(GetComponents<UITweener>(), tween => tween.enabled));
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}
}
