using System;
using System.Collections.Generic;

namespace LANVETIALib
{
	public static class LotteryParamaterUtility
	{
		/// <summary>
		/// Draws one entry, each as likely as its weight; default when the list is empty.
		/// </summary>
		public static T LotteryParamater<T>(List<T> list, Func<T, int> weight)
		{
			int total = 0;
			foreach (T entry in list)
			{
				total += weight(entry);
			}
			int draw = UnityEngine.Random.Range(0, total);
			foreach (T entry in list)
			{
				draw -= weight(entry);
				if (draw < 0)
				{
					return entry;
				}
			}
			return list.Count > 0 ? list[list.Count - 1] : default(T);
		}
	}
}
