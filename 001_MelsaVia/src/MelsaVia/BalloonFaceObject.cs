namespace MelsaVia
{
	/// <summary>
	/// The speaker's face beside a balloon, drawn on a sorting layer at an order.
	/// </summary>
	public class BalloonFaceObject : ScenarioObject, ILayeredObject
	{
		public int sortingLayer { get; set; }

		public int orderInLayer { get; set; }
	}
}
