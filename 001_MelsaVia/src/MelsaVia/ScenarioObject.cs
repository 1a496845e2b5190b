using System;
using System.Collections;
using UnityEngine;

namespace MelsaVia
{
	/// <summary>
	/// An object a script makes and its commands act on, kept by the processor under its name. Its
	/// alpha fades over time.
	/// </summary>
	public class ScenarioObject : MonoBehaviour
	{
		protected Processor processor;
		private Coroutine fading;

		public float alpha { get; private set; }

		/// <summary>Called once by the processor, with the New command that made the object.</summary>
		public virtual void Initialize(Processor processor, IInstantiateComponent component)
		{
			this.processor = processor;
			alpha = startAlpha;
			Refresh();
		}

		/// <summary>Alpha when made: shown</summary>
		protected virtual float startAlpha
		{
			get { return 1f; }
		}

		/// <summary>Fades to the alpha over the seconds, then calls back.</summary>
		public void Alpha(float alpha, float time, GoEaseType easeType, Action callback)
		{
			if (fading != null)
			{
				StopCoroutine(fading);
			}
			fading = StartCoroutine(Fade(alpha, time, callback));
		}

		private IEnumerator Fade(float to, float time, Action callback)
		{
			float from = alpha;
			for (float t = 0f; t < time; t += Time.deltaTime)
			{
				alpha = Mathf.Lerp(from, to, t / time);
				Refresh();
				yield return null;
			}
			alpha = to;
			Refresh();
			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>Shows the object as it now is (its alpha...).</summary>
		protected virtual void Refresh()
		{
		}
	}
}
