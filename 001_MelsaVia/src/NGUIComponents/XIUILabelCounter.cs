using System.Collections;
using UnityEngine;

namespace NGUIComponents
{
	/// <summary>
	/// Number label that counts up (or down) to a new value over countTime seconds.
	/// </summary>
	public class XIUILabelCounter : XIUIText
	{
		[SerializeField] private float countTime = 1f;

		private int current;

		public float CountTime
		{
			get { return countTime; }
		}

		public int CountTo
		{
			set
			{
				StopAllCoroutines();
				StartCoroutine(Count(current, value));
			}
		}

		public void SetCurrent(int value)
		{
			current = value;
			Text = value.ToString();
		}

		private IEnumerator Count(int from, int to)
		{
			for (float time = 0f; time < countTime; time += Time.deltaTime)
			{
				SetCurrent(from + (int)((to - from) * time / countTime));
				yield return null;
			}
			SetCurrent(to);
		}
	}
}
