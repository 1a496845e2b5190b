/*
 * Item shop requests: one opens the shop with no fields, the other exchanges by shop id.
 */
using Aries.Http;

namespace Magic
{
	public class ItemShopStartRequest : ReqBase, TelvonexReqBase
	{
		public ItemShopStartRequest()
		{ }
	}

	public class ItemShopExchangeRequest : ReqBase, TelvonexReqBase
	{
		/// <summary>
		/// The constructor leaves this at 0, so any other id must be assigned separately after
		/// construction.
		/// </summary>
		public int masterItemShopId;

		public ItemShopExchangeRequest()
		{ }
	}
}
