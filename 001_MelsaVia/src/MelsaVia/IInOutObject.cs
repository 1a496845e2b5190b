using System;

namespace MelsaVia
{
	public interface IInOutObject
	{
		/// <summary>Plays the show animation, then calls back (callback may be null).</summary>
		void In(Action callback);

		/// <summary>Plays the hide animation, then calls back (callback may be null).</summary>
		void Out(Action callback);
	}
}
