using System;

namespace MelsaVia
{
	public interface IAlphaObject
	{
		/// <summary>Fades to the alpha over the seconds, then calls back (callback may be null).</summary>
		void Alpha(float alpha, float time, GoEaseType easeType, Action callback);
	}
}
