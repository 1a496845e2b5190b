/*
 * Sorting layer and order in layer, set by the Layer and Order commands.
 */
namespace MelsaVia
{
	public interface ILayeredObject
	{
		int sortingLayer { get; set; }

		int orderInLayer { get; set; }
	}
}
