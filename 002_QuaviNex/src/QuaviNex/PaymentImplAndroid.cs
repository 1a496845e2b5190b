/*
 * Every asynchronous method calls its base override first and only then the matching Java static
 * method, so the callbacks are in place before the plugin can answer. Arguments cross as strings,
 * numbers and bools: objects are reduced to an id, a token or JSON text before the call. The
 * synchronous getters, sign, getError and the device checks skip the base and return the plugin's
 * value directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GGLVendor;

namespace QuaviNex
{
	/// <summary>
	/// Android payment layer: each asynchronous call registers its callbacks through NativePaymentImpl, then
	/// calls the Java plugin, which answers through UnitySendMessage to GGLReceiver. Direct calls return the
	/// plugin's value.
	/// </summary>
	internal class PaymentImplAndroid : NativePaymentImpl
	{
		/// <summary>
		/// This is the fully qualified Java class name, and the plugin's package and class must
		/// match it. Each string passed to CallStatic below must match a static method there with
		/// the same argument types.
		/// </summary>
		const string PLUGIN_CLASS = "quavinex.payment.PaymentPlugin";

		/// <summary>
		/// The field initializer binds this once per instance, and in C# it runs before the base
		/// constructor, so the plugin class is bound as soon as construction starts.
		/// </summary>
		AndroidJavaClass mPlugin = new AndroidJavaClass (PLUGIN_CLASS);

		public PaymentImplAndroid ()
			: base ()
		{
		}

		// Initialize.
		public override void initialize (string applicationId, string applicationSecret, Dictionary<string, string> config)
		{
			// The config dictionary is sent as one JSON object string, so a dictionary holding k
			// mapped to v becomes the text {"k":"v"}; a null config becomes the text null.
			mPlugin.CallStatic ("initialize", applicationId, applicationSecret, MiniJSON.JsonEncode (config));
		}
		public override string getAppId ()
		{
			return mPlugin.CallStatic<string> ("getAppId");
		}
		public override string getUUID ()
		{
			return mPlugin.CallStatic<string> ("getUUID");
		}
		public override bool isAuthorized ()
		{
			// This is synchronous: CallStatic<bool> waits for the Java method to return, so no
			// callback is registered.
			return mPlugin.CallStatic<bool> ("isAuthorized");
		}
		public override void resetAuthorization ()
		{
			mPlugin.CallStatic ("resetAuthorization");
		}
		public override string sign (string data)
		{
			// The data is handed to the plugin as is, and its returned string is passed back
			// unchanged.
			return mPlugin.CallStatic<string> ("sign", data);
		}
		public override void authorize (string payload, Action onSuccess, Action<int, string> onFailure)
		{
			base.authorize (payload, onSuccess, onFailure);
			// Registering through the base before this call is what lets the later answer find
			// onSuccess or onFailure.
			mPlugin.CallStatic ("authorize", payload);
		}

		// xUserId
		public override void queryXuid (Action<Xuid> onSuccess, Action<int, string> onFailure)
		{
			base.queryXuid (onSuccess, onFailure);
			mPlugin.CallStatic ("queryXuid");
		}
		public override void queryXUserIdWithRetry (Action<Xuid> onSuccess, Action<int, string> onFailure, int retryCount = 4)
		{
			base.queryXUserIdWithRetry (onSuccess, onFailure, retryCount);
			// The default of 4 applies only when the caller omits retryCount. The same value goes
			// to the base and to Java, and no retry loop runs here.
			mPlugin.CallStatic ("queryXUserIdWithRetry", retryCount);
		}
		public override void registerXuId (string xUserId, string xAppId, Action onSuccess, Action<int, string> onFailure)
		{
			base.registerXuId (xUserId, xAppId, onSuccess, onFailure);
			mPlugin.CallStatic ("registerXuId", xUserId, xAppId);
		}

		// Age Restriction.
		public override void registerAge (bool isMinor, string birthDay, Action onSuccess, Action<int, string> onFailure)
		{
			base.registerAge (isMinor, birthDay, onSuccess, onFailure);
			mPlugin.CallStatic ("registerAge", isMinor, birthDay);
		}
		public override void verifyAge (Action<AgeVerification> onSuccess, Action<int, string> onFailure)
		{
			base.verifyAge (onSuccess, onFailure);
			mPlugin.CallStatic ("verifyAge");
		}

		// Account Migration.
		public override void requestMigrationCode (int renew, Action<string> onSuccess, Action<int, string> onFailure)
		{
			base.requestMigrationCode (renew, onSuccess, onFailure);
			mPlugin.CallStatic ("requestMigrationCode", renew);
		}
		public override void registerMigrationPassword (string password, Action onSuccess, Action<int, string> onFailure)
		{
			base.registerMigrationPassword (password, onSuccess, onFailure);
			// The password string goes to Java unchanged; its length and format are not checked
			// here.
			mPlugin.CallStatic ("registerMigrationPassword", password);
		}
		public override void verifyMigrationCode (string code, string password, Action<MigrationCodeVerifyResult> onSuccess, Action<int, string> onFailure)
		{
			base.verifyMigrationCode (code, password, onSuccess, onFailure);
			mPlugin.CallStatic ("verifyMigrationCode", code, password);
		}
		public override string[] getGoogleAccountNames ()
		{
			// This is synchronous: the Java string array comes back as a C# string array.
			return mPlugin.CallStatic<string[]> ("getGoogleAccountNames");
		}
		public override void registerMigrationUserAccount (string account, string password, Action onSuccess, Action<int, string> onFailure)
		{
			base.registerMigrationUserAccount (account, password, onSuccess, onFailure);
			mPlugin.CallStatic ("registerMigrationUserAccount", account, password);
		}
		public override void verifyMigrationUserAccount (string account, string password, Action<MigrationVerifyResult> onSuccess, Action<int, string> onFailure)
		{
			base.verifyMigrationUserAccount (account, password, onSuccess, onFailure);
			mPlugin.CallStatic ("verifyMigrationUserAccount", account, password);
		}
		public override void requestMigration (MigrationVerifyResult result, Action onSuccess, Action<int, string> onFailure)
		{
			base.requestMigration (result, onSuccess, onFailure);
			// Only the migration token crosses to Java; the rest of the verify result stays on the
			// C# side.
			mPlugin.CallStatic ("requestMigration", result.migrationToken);
		}

		// Order.
		public override void queryProductList (Action<ProductList> onSuccess, Action<int, string> onFailure)
		{
			base.queryProductList (onSuccess, onFailure);
			mPlugin.CallStatic ("queryProductList");
		}
		/// <summary>
		/// The string overload of the base finds the product in its cache and comes here.
		/// </summary>
		public override void queryOrder (Product product, Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution)
		{
			base.queryOrder (product, onSuccess, onFailure, onSuccessNeedCaution);
			// Only the product id reaches Java; the Product object itself is not sent.
			mPlugin.CallStatic ("queryOrder", product.getProductId ());
		}
		public override void queryUnfinishedOrder (Action<Order> onSuccess, Action<int, string> onFailure)
		{
			base.queryUnfinishedOrder (onSuccess, onFailure);
			mPlugin.CallStatic ("queryUnfinishedOrder");
		}
		public override void submit (Order order, Action onSuccess, Action<int, string> onFailure)
		{
			base.submit (order, onSuccess, onFailure);
			// The order is identified to Java by its purchase id and product id, in that order.
			mPlugin.CallStatic ("submit", order.getPurchaseId (), order.getProductId ());
		}
		public override void confirmPurchaseTransaction (Action<bool> onSuccess, Action<int, string> onFailure)
		{
			base.confirmPurchaseTransaction (onSuccess, onFailure);
			mPlugin.CallStatic ("confirmPurchaseTransaction");
		}

		// Order Refund & Restore.
		public override void restoreOrder (Action onSuccess, Action<int, string> onFailure)
		{
			base.restoreOrder (onSuccess, onFailure);
			mPlugin.CallStatic ("restoreOrder");
		}

		// Balance & Transffer List & Refund Balance.
		public override void queryBalance (Action<Balance> onSuccess, Action<int, string> onFailure, int days = -1)
		{
			base.queryBalance (onSuccess, onFailure, days);
			// days defaults to -1 and is forwarded unchanged; no filtering by days happens here.
			mPlugin.CallStatic ("queryBalance", days);
		}
		public override void queryBalanceList (Action<BalanceList> onSuccess, Action<int, string> onFailure, int offset, int limit, int days = -1)
		{
			base.queryBalanceList (onSuccess, onFailure, offset, limit, days);
			// offset, limit and days go in this order, which must match the Java method's
			// parameters; none of them is range-checked here.
			mPlugin.CallStatic ("queryBalanceList", offset, limit, days);
		}
		public override void queryTransactionHistory (Action<TransactionHistory> onSuccess, Action<int, string> onFailure, int offset, int limit)
		{
			base.queryTransactionHistory (onSuccess, onFailure, offset, limit);
			mPlugin.CallStatic ("queryTransactionHistory", offset, limit);
		}
		public override void queryRefundBalance (Action<RefundBalance> onSuccess, Action<int, string> onFailure)
		{
			base.queryRefundBalance (onSuccess, onFailure);
			mPlugin.CallStatic ("queryRefundBalance");
		}

		// Country
		public override void queryCountry (Action<string> onSuccess, Action<int, string> onFailure)
		{
			base.queryCountry (onSuccess, onFailure);
			mPlugin.CallStatic ("queryCountry");
		}
		public override bool isDeviceChanged ()
		{
			// These device checks read straight from the plugin on each call; the result is not
			// cached.
			return mPlugin.CallStatic<bool> ("isDeviceChanged");
		}
		public override void updateUserToken (Action onSuccess, Action<int, string> onFailure)
		{
			base.updateUserToken (onSuccess, onFailure);
			mPlugin.CallStatic ("updateUserToken");
		}
		public override bool isDeviceCompromised ()
		{
			return mPlugin.CallStatic<bool> ("isDeviceCompromised");
		}

		// Settings : Purchase Lock
		public override void queryPurchaseAlert (Product product, Action<PurchaseAlert> onSuccess, Action<int, string> onFailure)
		{
			base.queryPurchaseAlert (product, onSuccess, onFailure);
			// As with queryOrder, only the product id is sent.
			mPlugin.CallStatic ("queryPurchaseAlert", product.getProductId ());
		}

		// Settings : Purchase Alert
		public override void queryPurchaseAlertSetting (Action<PurchaseAlertSetting> onSuccess, Action<int, string> onFailure)
		{
			base.queryPurchaseAlertSetting (onSuccess, onFailure);
			mPlugin.CallStatic ("queryPurchaseAlertSetting");
		}
		public override void updatePurchaseAlertSetting (PurchaseAlertSetting setting, Action onSuccess, Action<int, string> onFailure)
		{
			base.updatePurchaseAlertSetting (setting, onSuccess, onFailure);
			// The setting is sent as the JSON text returned by toJsonString.
			mPlugin.CallStatic ("updatePurchaseAlertSetting", setting.toJsonString ());
		}

		// Ticket Status
		public override void queryTicketStatus (Action<List<Ticket>> onSuccess, Action<int, string> onFailure)
		{
			base.queryTicketStatus (onSuccess, onFailure);
			mPlugin.CallStatic ("queryTicketStatus");
		}

		public override PaymentError getError (int errorCode)
		{
			// This is synchronous and uses no callback: the plugin returns the error as JSON text
			// for the given code, and PaymentError wraps that text through its base constructor.
			return new PaymentError (mPlugin.CallStatic<string> ("getError", errorCode));
		}
	}
}
