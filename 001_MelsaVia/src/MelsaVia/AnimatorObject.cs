using System;
using System.Collections;
using UnityEngine;

namespace MelsaVia
{
	/// <summary>
	/// A picture on the scenario screen (a character or a background) that fades and moves.
	/// </summary>
	public class AnimatorObject : ScenarioObject, IAlphaObject, ITransObject
	{
		private Coroutine moving;

		public void Trans(Vector3 position, float time, GoEaseType easeType, Action callback)
		{
			if (moving != null)
			{
				StopCoroutine(moving);
			}
			moving = StartCoroutine(Move(position, time, callback));
		}

		private IEnumerator Move(Vector3 to, float time, Action callback)
		{
			Vector3 from = transform.localPosition;
			for (float t = 0f; t < time; t += Time.deltaTime)
			{
				transform.localPosition = Vector3.Lerp(from, to, t / time);
				yield return null;
			}
			transform.localPosition = to;
			if (callback != null)
			{
				callback();
			}
		}
	}
}
