using System;

namespace MelsaVia
{
	public interface IBackwardObject
	{
		/// <summary>Plays the animation to the log state, then calls back (callback may be null).</summary>
		void Backward(Action callback);
	}
}
