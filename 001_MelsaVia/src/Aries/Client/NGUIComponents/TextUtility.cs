using System;

namespace Aries.Client.NGUIComponents
{
	public static class TextUtility
	{
		/// <summary>
		/// "3,5" gives {3, 5}; null or empty text gives an empty array.
		/// </summary>
		public static int[] CommaSeparatedToIntArray(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return new int[0];
			}
			return Array.ConvertAll(text.Split(','), int.Parse);
		}
	}
}
