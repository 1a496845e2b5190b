namespace Magic
{
	public class UserGameEventLifeRecoverResponse : MagicResBase
	{
		public DataUserGame dataUserGame;
		public PaymentBalanceGem balanceGem;
	}

	/// <summary>
	/// dataItemList holds the items changed: the recovery item used.
	/// </summary>
	public class UserGameEventLifeRecoverByItemResponse : MagicResBase
	{
		public DataUserGame dataUserGame;
		public DataItem[] dataItemList;
	}
}
