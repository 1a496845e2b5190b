using Aries.Common;
using Magic;

/// <summary>
/// The premium-gem balance, kept as the PaymentBalanceGem model so every screen reads one balance.
/// </summary>
public class HcWallet
{
	private static HcWallet instance;

	public static HcWallet Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new HcWallet();
			}
			return instance;
		}
	}

	/// <summary>
	/// The balance; an empty one before any is known.
	/// </summary>
	public PaymentBalanceGem Get()
	{
		return MemoryDataStore.Instance.GetModel<PaymentBalanceGem>() ?? new PaymentBalanceGem();
	}

	public void Set(PaymentBalanceGem balance)
	{
		MemoryDataStore.Instance.SetModel<PaymentBalanceGem>(balance);
	}
}
