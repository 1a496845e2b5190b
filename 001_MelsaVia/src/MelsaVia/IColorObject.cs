/*
 * Colour a scenario object exposes for commands to read and set.
 */
using UnityEngine;

namespace MelsaVia
{
	public interface IColorObject
	{
		Color color { get; set; }
	}
}
