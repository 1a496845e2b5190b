// Stand-in for the Java side of the payment plugin (class quavinex.payment.PaymentPlugin) and the store behind it.
// It answers each call by name through UnityPlayer.UnitySendMessage("GGLReceiver", name, json) in a later frame,
// for a player who has paid for nothing; only a test that sets `paid` gets purchases paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

namespace Billing
{
	public class PaymentPlugin
	{
		public const string CLASS_NAME = "quavinex.payment.PaymentPlugin";
		const string RECEIVER = "GGLReceiver";
		const int INVALID_PARAMETERS = 17213;
		const int PURCHASE_NOT_PAID = 17301;
		const int NO_UNFINISHED_ORDER = 17302;
		static readonly Dictionary<int, string> errors = new Dictionary<int, string>
		{
			{ INVALID_PARAMETERS, "Invalid parameters" },
			{ PURCHASE_NOT_PAID, "Purchase was not paid" },
			{ NO_UNFINISHED_ORDER, "No unfinished order" },
		};
		static readonly Dictionary<string, string> none = new Dictionary<string, string>();

		/// <summary>Set by a test's own call to make the store take payment; purchases fail unpaid otherwise.</summary>
		public bool paid;

		/// <summary>The plugin's configuration, billing.json beside the program: products on sale, country, accounts.</summary>
		class Config
		{
			public List<Dictionary<string, string>> products;
			public string country_code;
			public string[] accounts;
		}

		readonly Config config;
		readonly string uuid = Guid.NewGuid().ToString();
		readonly Dictionary<string, string> orders = new Dictionary<string, string>();
		readonly List<Dictionary<string, string>> purchases = new List<Dictionary<string, string>>();
		Dictionary<string, object> unfinished;
		Dictionary<string, object> alertSetting = new Dictionary<string, object>();
		string appId = string.Empty, secret = string.Empty, xUserId, birthDay, migrationCode, migrationPassword, account, accountPassword, migrationToken;
		bool authorized, isMinor;

		PaymentPlugin()
		{
			string file = Path.Combine(AppContext.BaseDirectory, "billing.json");
			config = JsonSerializer.Deserialize<Config>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
		}

		/// <summary>Registers a new plugin (nothing bought, unpaid) for its Java class name; Host.Reset drops it.</summary>
		public static PaymentPlugin Register()
		{
			var plugin = new PaymentPlugin();
			AndroidJavaObject.Register(CLASS_NAME, plugin);
			return plugin;
		}

		void Reply(string name, object data) { Send(name, "SUCCESS", data); }

		void Fail(string name, int code)
		{
			Send(name, "FAILED", new Dictionary<string, string> { { "code", code.ToString() }, { "description", errors[code] } });
		}

		static void Send(string name, string result, object data)
		{
			string json = JsonSerializer.Serialize(new Dictionary<string, object> { { "RESULT", result }, { "DATA", data } });
			Host.Post(() => UnityPlayer.UnitySendMessage(RECEIVER, name, json));
		}

		Dictionary<string, string> Product(string productId) { return config.products.Find(p => p["product_id"] == productId); }

		int Charge() { return purchases.Sum(p => int.Parse(p["amount_charge"])); }

		// Direct calls.
		public void initialize(string applicationId, string applicationSecret, string options) { appId = applicationId; secret = applicationSecret; }
		public string getAppId() { return appId; }
		public string getUUID() { return uuid; }
		public bool isAuthorized() { return authorized; }
		public void resetAuthorization() { authorized = false; }
		public string[] getGoogleAccountNames() { return config.accounts; }
		public bool isDeviceChanged() { return false; }
		public bool isDeviceCompromised() { return false; }

		/// <summary>The data and the time, signed with the application secret: "data.time.signature".</summary>
		public string sign(string data)
		{
			string signed = data + "." + DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
				return signed + "." + Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes(signed)));
		}

		public string getError(int errorCode)
		{
			errors.TryGetValue(errorCode, out string description);
			return JsonSerializer.Serialize(new Dictionary<string, string> { { "code", errorCode.ToString() }, { "description", description ?? "Unknown error" } });
		}

		// Account.
		public void authorize(string payload) { authorized = true; Reply("payment_initialized", none); }
		public void updateUserToken() { Reply("updateUserToken", none); }
		public void queryXuid() { Reply("queryXUserId", new Dictionary<string, string> { { "x_user_id", XUserId() } }); }
		public void queryXUserIdWithRetry(int retryCount) { queryXuid(); }
		string XUserId() { return xUserId ?? (xUserId = Guid.NewGuid().ToString("N")); }
		public void registerXuId(string xUserId, string xAppId) { this.xUserId = xUserId; Reply("registerXUserID", none); }
		public void registerAge(bool isMinor, string birthDay) { this.isMinor = isMinor; this.birthDay = birthDay; Reply("registerAge", none); }
		public void verifyAge() { Reply("verifyAge", new Dictionary<string, object> { { "is_minor", isMinor }, { "birthday", birthDay } }); }

		// Migration: codes and accounts are this device's own.
		public void requestMigrationCode(int renew)
		{
			if (migrationCode == null || renew != 0) migrationCode = Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
			Reply("requestMigrationCode", new Dictionary<string, string> { { "migration_code", migrationCode } });
		}
		public void registerMigrationPassword(string password) { migrationPassword = password; Reply("registerMigrationPassword", none); }
		public void verifyMigrationCode(string code, string password) { Verify("verifyMigrationCode", code != null && code == migrationCode && password == migrationPassword); }
		public void registerMigrationUserAccount(string account, string password) { this.account = account; accountPassword = password; Reply("registerMigrationUserAccount", none); }
		public void verifyMigrationUserAccount(string account, string password) { Verify("verifyMigrationUserAccount", account != null && account == this.account && password == accountPassword); }

		void Verify(string name, bool match)
		{
			if (!match) { Fail(name, INVALID_PARAMETERS); return; }
			migrationToken = Guid.NewGuid().ToString("N");
			Reply(name, new Dictionary<string, string> { { "migration_token", migrationToken }, { "src_uuid", uuid }, { "src_x_uid", XUserId() }, { "amount_charge", Charge().ToString() }, { "amount_free", "0" } });
		}

		public void requestMigration(string token)
		{
			if (token == null || token != migrationToken) { Fail("requestMigration", INVALID_PARAMETERS); return; }
			migrationToken = null;
			Reply("requestMigration", none);
		}

		// Store.
		public void queryProductList() { Reply("queryForProductList", new Dictionary<string, object> { { "products", config.products } }); }

		public void queryOrder(string productId)
		{
			if (Product(productId) == null) { Fail("queryForOrder", INVALID_PARAMETERS); return; }
			string purchaseId = Guid.NewGuid().ToString("N");
			orders[purchaseId] = productId;
			Reply("queryForOrder", new Dictionary<string, object> { { "purchase_id", purchaseId }, { "product_id", productId }, { "need_caution", false } });
		}

		/// <summary>Unpaid, the store declines; paid, the product's amount is credited at once and the order waits for confirmation.</summary>
		public void submit(string purchaseId, string productId)
		{
			if (!orders.TryGetValue(purchaseId, out string ordered) || ordered != productId) { Fail("purchase", INVALID_PARAMETERS); return; }
			if (!paid) { Fail("purchase", PURCHASE_NOT_PAID); return; }
			orders.Remove(purchaseId);
			purchases.Add(new Dictionary<string, string> { { "purchase_id", purchaseId }, { "product_id", productId }, { "amount_charge", Product(productId)["amount"] }, { "amount_free", "0" }, { "expire_charge", "" }, { "expire_free", "" } });
			unfinished = new Dictionary<string, object> { { "purchase_id", purchaseId }, { "product_id", productId }, { "need_caution", false } };
			Reply("purchase", none);
		}

		public void queryUnfinishedOrder()
		{
			if (unfinished == null) Fail("queryUnfinishedOrder", NO_UNFINISHED_ORDER);
			else Reply("queryUnfinishedOrder", unfinished);
		}

		public void confirmPurchaseTransaction()
		{
			Reply("confirmPurchaseTransaction", new Dictionary<string, string> { { "status", unfinished != null ? "true" : "false" } });
			unfinished = null;
		}

		/// <summary>Paid purchases are credited when made, so there is never anything left to restore.</summary>
		public void restoreOrder() { Reply("restoreOrder", none); }

		// Balance: only purchases add to it; there is no free currency.
		public void queryBalance(int days) { Reply("queryBalance", new Dictionary<string, string> { { "amount_charge", Charge().ToString() }, { "amount_free", "0" } }); }

		public void queryBalanceList(int offset, int limit, int days)
		{
			Reply("queryBalanceUntilExpireDate", new Dictionary<string, object> { { "has_next", offset + limit < purchases.Count }, { "offset", offset.ToString() }, { "limit", limit.ToString() }, { "balances", purchases.Skip(offset).Take(limit) } });
		}

		public void queryTransactionHistory(int offset, int limit)
		{
			Reply("queryTransactionHistory", new Dictionary<string, object> { { "has_next", offset + limit < purchases.Count }, { "histories", purchases.Skip(offset).Take(limit) } });
		}

		public void queryRefundBalance() { Reply("queryRefundBalance", new Dictionary<string, string> { { "amount_charge", "0" }, { "amount_free", "0" } }); }
		public void queryCountry() { Reply("queryCountry", new Dictionary<string, string> { { "country_code", config.country_code } }); }

		// Settings and tickets.
		public void queryPurchaseAlert(string productId)
		{
			if (Product(productId) == null) Fail("queryPurchaseAlert", INVALID_PARAMETERS);
			else Reply("queryPurchaseAlert", new Dictionary<string, object> { { "product_id", productId }, { "setting", alertSetting } });
		}
		public void queryPurchaseAlertSetting() { Reply("queryPurchaseAlertSetting", alertSetting); }
		public void updatePurchaseAlertSetting(string setting) { alertSetting = JsonSerializer.Deserialize<Dictionary<string, object>>(setting); Reply("updatePurchaseAlertSetting", none); }
		public void queryTicketStatus() { Reply("queryTicketStatus", new Dictionary<string, object> { { "tickets", new object[0] } }); }
	}
}
