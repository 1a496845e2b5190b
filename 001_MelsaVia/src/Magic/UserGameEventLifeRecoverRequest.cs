using Aries.Http;

namespace Magic
{
	/// <summary>
	/// Recovers the event life of the world's event with gems.
	/// </summary>
	public class UserGameEventLifeRecoverRequest : ReqBase, TelvonexReqBase
	{
		public int masterWorldId;

		public UserGameEventLifeRecoverRequest(int masterWorldId)
		{
			this.masterWorldId = masterWorldId;
		}
	}

	/// <summary>
	/// Recovers the event life of the world's event with the recovery item.
	/// </summary>
	public class UserGameEventLifeRecoverByItemRequest : ReqBase, TelvonexReqBase
	{
		public int masterWorldId;

		public UserGameEventLifeRecoverByItemRequest(int masterWorldId)
		{
			this.masterWorldId = masterWorldId;
		}
	}
}
