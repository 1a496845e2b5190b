/*
 * Request body that starts the adventure masterAdventureId on the Telvonex API.
 */
using Aries.Http;

namespace Magic
{
	public class AdventureStartRequest : ReqBase, TelvonexReqBase
	{
		public int masterAdventureId;

		public AdventureStartRequest(int masterAdventureId)
		{
			this.masterAdventureId = masterAdventureId;
		}
	}
}
