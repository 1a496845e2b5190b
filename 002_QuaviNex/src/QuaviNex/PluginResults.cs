namespace QuaviNex
{
	/// <summary>
	/// The x_user_id, as answered by queryXuid.
	/// </summary>
	public class Xuid : PluginObjectBase
	{
		public Xuid(string json) : base(json) {}
	}

	/// <summary>
	/// The registered age, as answered by verifyAge.
	/// </summary>
	public class AgeVerification : PluginObjectBase
	{
		public AgeVerification(string json) : base(json) {}
	}

	/// <summary>
	/// A page of purchases, as answered by queryTransactionHistory.
	/// </summary>
	public class TransactionHistory : PluginObjectBase
	{
		public TransactionHistory(string json) : base(json) {}
	}

	/// <summary>
	/// Refunded balance, as answered by queryRefundBalance.
	/// </summary>
	public class RefundBalance : PluginObjectBase
	{
		public RefundBalance(string json) : base(json) {}
	}

	/// <summary>
	/// Alert for a product about to be bought, as answered by queryPurchaseAlert.
	/// </summary>
	public class PurchaseAlert : PluginObjectBase
	{
		public PurchaseAlert(string json) : base(json) {}
	}

	/// <summary>
	/// Purchase alert setting, as answered by queryPurchaseAlertSetting and sent by updatePurchaseAlertSetting.
	/// </summary>
	public class PurchaseAlertSetting : PluginObjectBase
	{
		public PurchaseAlertSetting(string json) : base(json) {}
	}

	/// <summary>
	/// Code and description of a plugin error, as answered by getError.
	/// </summary>
	public class PaymentError : PluginObjectBase
	{
		public PaymentError(string json) : base(json) {}
	}
}
