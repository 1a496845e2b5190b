using System;
using UnityEngine;

namespace MelsaVia
{
	public interface ITransObject
	{
		/// <summary>Moves to the position over the seconds, then calls back (callback may be null).</summary>
		void Trans(Vector3 position, float time, GoEaseType easeType, Action callback);
	}
}
