/*
 * Item shop responses; the exchange reply adds a gem balance and item list to the shop data.
 */
namespace Magic
{
	public class ItemShopStartResponse : MagicResBase
	{
		public DataItemShop[] dataItemShop;
	}

	public class ItemShopExchangeResponse : MagicResBase
	{
		public DataItemShop[] dataItemShop;
		public PaymentBalanceGem balanceGem;
		public DataItem[] dataItemList;
	}
}
