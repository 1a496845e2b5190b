namespace QuaviNex
{
	/// <summary>
	/// Balance of paid (charge) and free currency. Missing keys read as 0, because a migration reply
	/// carries the balance next to its own keys.
	/// </summary>
	public class Balance : PluginObjectBase
	{
		// json keys
		private const string KEY_CHARGE = "amount_charge";
		private const string KEY_FREE = "amount_free";

		private int mCharge;
		private int mFree;

		public Balance(string json) : base(json)
		{
			mCharge = readAsInt(KEY_CHARGE);
			mFree = readAsInt(KEY_FREE);
		}

		public int getCharge()
		{
			return mCharge;
		}

		public int getFree()
		{
			return mFree;
		}

		public int getTotal()
		{
			return mCharge + mFree;
		}
	}
}
