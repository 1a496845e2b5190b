/*
 * Binds each payment, account-migration, age, balance, country and settings request to a named
 * callback pair through the base class's registerCallback helpers, and turns the JSON string that
 * a success delivers into the typed result the caller asked for. Failures arrive as an error JSON
 * and reach the caller as an int code and a description. Products from a successful
 * queryProductList are kept in a static dictionary keyed by product id, and queryOrder(string)
 * reads that dictionary, so the product list must have arrived before an order can be queried by
 * id. Order queries pass their result to one of two success callbacks, chosen by the order's
 * caution flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GGLVendor;
namespace QuaviNex
{
	/// 
	/// Note: Cannot call unity api from outside main thread here, because this is not Monobehavior.
	/// 
	internal abstract class NativePaymentImpl : PaymentImpl
	{
		const int ERROR_CODE_INVALID_PRODUCT_ID = 17213;// Refered to NetworkRequestError.INVALID_PARAMETERS.
		const string ERROR_MSG_INVALID_PRODUCT_ID = "ProductIdentifier is invalid";	// Save allocating everytime.
		
		protected NativePaymentImpl ()
			: base ()
		{
		}
		
		/// <summary>
		/// Product cache shared by every instance because it is static; it is written only by the
		/// queryProductList transform and read only by queryOrder(string). It stays empty until a
		/// product-list success has been handled.
		/// </summary>
		static Dictionary<string, Product> mProducts = new Dictionary<string, Product> ();
		
		public override void authorize (string payload, Action onSuccess, Action<int, string> onFailure)
		{
			// The callback name here is "payment_initialized", not the method name, so the success
			// handler fires when that name is reported; the handler receives no data.
			registerCallback ("payment_initialized", onSuccess, onFailure);
		}

		// xUserId
		public override void queryXuid (Action<Xuid> onSuccess, Action<int, string> onFailure)
		{
			registerCallback<Xuid> ("queryXUserId", onSuccess, onFailure, (json) => { return new Xuid(json); });
		}
		public override void queryXUserIdWithRetry (Action< Xuid> onSuccess, Action<int, string> onFailure, int retryCount = 4)
		{
			// Registers under the same "queryXUserId" name as queryXuid and builds the same Xuid
			// result.
			registerCallback<Xuid> ("queryXUserId", onSuccess, onFailure, (json) => { return new Xuid(json); });
		}
		public override void registerXuId (string xUserId, string xAppId, Action onSuccess, Action<int, string> onFailure)
		{
			registerCallback ("registerXUserID", onSuccess, onFailure);
		}
		
		// Age Restriction.
		public override void registerAge (bool isMinor, string birthDay, Action onSuccess, Action<int, string> onFailure)
		{
			registerCallback ("registerAge", onSuccess, onFailure);
		}
		public override void verifyAge (Action<AgeVerification> onSuccess, Action<int, string> onFailure)
		{
			registerCallback<AgeVerification> ("verifyAge", onSuccess, onFailure, (json) => { return new AgeVerification(json); });
		}
		
		// Account Migration.
		public override void requestMigrationCode (int renew, Action<string> onSuccess, Action<int, string> onFailure)
		{
			registerCallback<string> ("requestMigrationCode", onSuccess, onFailure, (json) => {
				// Reads the "migration_code" entry of the success JSON; if the key is missing or
				// holds a non-string, onSuccess receives null.
				var table = MiniJSON.JsonDecode (json) as Hashtable;
				return table ["migration_code"] as string;});
		}
		public override void registerMigrationPassword (string password ,Action onSuccess, Action<int, string> onFailure)
		{
			registerCallback ("registerMigrationPassword", onSuccess, onFailure);
		}
		public override void verifyMigrationCode (
			string code,
			string password,
			Action<MigrationCodeVerifyResult> onSuccess,
			Action<int, string> onFailure)
		{
			registerCallback<MigrationCodeVerifyResult> ("verifyMigrationCode", onSuccess, onFailure,
			                                            (json) => { return new MigrationCodeVerifyResult(json); });
		}
		public override void registerMigrationUserAccount (string account, string password, Action onSuccess, Action<int, string> onFailure)
		{
			registerCallback ("registerMigrationUserAccount", onSuccess, onFailure);
		}
		public override void verifyMigrationUserAccount (
			string account,
			string password,
			Action< MigrationVerifyResult> onSuccess,
			Action<int, string> onFailure)
		{
			registerCallback<MigrationVerifyResult> ("verifyMigrationUserAccount", onSuccess, onFailure,
			                                        (json) => { return new MigrationVerifyResult(json); });
		}
		public override void requestMigration (MigrationVerifyResult result, Action onSuccess,Action<int,string> onFailure) {
			registerCallback ("requestMigration", onSuccess, onFailure);
		}

		// Order.
		public override void queryProductList (Action< ProductList> onSuccess, Action<int, string> onFailure)
		{
			// The transform below runs only when onSuccess is non-null, because
			// registerCallback<T> skips it otherwise, so the product cache is refilled only for
			// callers that pass a success callback.
			registerCallback<ProductList>("queryForProductList", onSuccess, onFailure, 
			                              (json) => { 
					var list = new ProductList(json);
					// Note: We have to cach the product data, because calling JNI-related methods(like AndroidJavaObject.Set~) are illegal at RunInUiThread(NativeDispatcher).
					mProducts.Clear ();
					for (int i = 0; i < list.getProductCount (); i++) {
						// Dictionary.Add throws ArgumentException if two products in one list
						// share an id; entries added before that point stay in the cache.
						mProducts.Add(list.getProduct (i).getProductId(), list.getProduct(i));
					}
					return list; });
		}
		public override void queryOrder (
			string productId,
			Action< Order> onSuccess,
			Action<int, string> onFailure,
			Action< Order> onSuccessNeedCaution)
		{
			Product product;
			
			// An id that is not in the cache fails at once with the fixed invalid-product code and
			// message, and no callback is registered. Example: calling queryOrder("x") before any
			// product list has arrived reaches onFailure here.
			if (!mProducts.TryGetValue (productId, out product)) {
				if (onFailure != null) {
					onFailure (ERROR_CODE_INVALID_PRODUCT_ID, ERROR_MSG_INVALID_PRODUCT_ID);
				}
				return;
			}
			
			// Forwards the cached Product object to the overload below.
			queryOrder (product, onSuccess, onFailure, onSuccessNeedCaution);
		}
		public override void queryOrder (
			Product product,
			Action< Order> onSuccess,
			Action<int, string> onFailure,
			Action< Order> onSuccessNeedCaution)
		{
			const string name = "queryForOrder";

			// Registers directly instead of through registerCallback<T> because a success must be
			// routed to one of two callbacks. The Order is built before either callback is
			// checked.
			GGLReceiver.Receiver.InitPaymentCallback(
				name, 
				(result) =>{
					if (GGLLog.isDebugBuild()) { Debug.Log (string.Format ("[Callback] {0}#onSuccess", name)); }
					var order = new Order (result);
					var needCaution = order.getNeedCaution ();
					// With the caution flag set, only onSuccessNeedCaution can fire; if that
					// callback is null, nothing is called and onSuccess is never used as a
					// fallback.
					if (needCaution) {
						if (onSuccessNeedCaution != null) {
							if (GGLLog.isDebugBuild()) { Debug.Log (string.Format ("[Callback] {0}#onSuccessNeedCaution", name)); }
							onSuccessNeedCaution (order);
						}
					} else if (onSuccess != null) {
						onSuccess (order);
					}
				},
				(error) =>{
					if (GGLLog.isDebugBuild()) { Debug.Log (string.Format ("[Callback] {0}#onFailure", name)); }
					if (onFailure != null) {
						// The error JSON is decoded twice, once for the code and once for the
						// description, by the base-class helpers.
						onFailure (getErrorCode (error), getErrorDescription (error));
					}
				},
				null
			);
		}
		public override void queryUnfinishedOrder (Action< Order> onSuccess, Action<int, string> onFailure)
		{
			registerCallback<Order> ("queryUnfinishedOrder", onSuccess, onFailure, (json) => { return new Order(json); } );
		}
		public override void submit (Order order, Action onSuccess, Action<int, string> onFailure)
		{
			registerCallback ("purchase", onSuccess, onFailure);
		}
		public override void confirmPurchaseTransaction (Action<bool> onSuccess, Action<int, string> onFailure)
		{
			registerCallback<bool> ("confirmPurchaseTransaction", onSuccess, onFailure, 
			                        (json) => { 
					var table = MiniJSON.JsonDecode (json) as Hashtable;
					// Success is true only when "status" is the string "true": {"status":"true"}
					// gives true, while {"status":"false"}, a missing key or a non-string value
					// such as a JSON boolean gives false.
					var status = table ["status"] as string;
					return (status == "true"); }
					);
		}

		// Order Refund & Restore.
		public override void restoreOrder (Action onSuccess, Action<int, string> onFailure)
		{
			registerCallback ("restoreOrder", onSuccess, onFailure);
		}
		
		// Balance & Transffer List & Refund Balance.
		public override void queryBalance (Action< Balance> onSuccess, Action<int, string> onFailure, int days = -1)
		{
			registerCallback<Balance> ("queryBalance", onSuccess, onFailure, (json) => { 
					return new Balance (json); });
		}
		public override void queryBalanceList (
			Action< BalanceList> onSuccess,
			Action<int, string> onFailure,
			int offset,
			int limit,
			int days = -1)
		{
			// The callback name differs from the method name, so the success handler fires for
			// "queryBalanceUntilExpireDate".
			registerCallback<BalanceList> ("queryBalanceUntilExpireDate", onSuccess, onFailure,
			                              (json) => { 
					return new BalanceList (json); });
		}
		public override void queryTransactionHistory (Action< TransactionHistory> onSuccess, Action<int, string> onFailure, int offset, int limit)
		{
			registerCallback<TransactionHistory> ("queryTransactionHistory", onSuccess, onFailure, (json) => { 
					return new TransactionHistory (json); });
		}
		public override void queryRefundBalance (Action< RefundBalance> onSuccess, Action<int, string> onFailure)
		{
			registerCallback<RefundBalance> ("queryRefundBalance", onSuccess, onFailure, (json) => { 
					return new RefundBalance (json); });
		}

		// Country
		public override void queryCountry (Action< string> onSuccess, Action<int, string> onFailure)
		{
			registerCallback<string> ("queryCountry", onSuccess, onFailure, (json) => { 
					// Same pattern as the migration code: "country_code" is passed through as a
					// string, or as null when it is absent or not a string.
					var table = MiniJSON.JsonDecode (json) as Hashtable;
					return table ["country_code"] as string; });
		}

		public override void updateUserToken (Action onSuccess, Action<int, string> onFailure)
		{
			registerCallback ("updateUserToken", onSuccess, onFailure);
		}

		// Settings : Purchase Lock
		public override void queryPurchaseAlert (Product product, Action<PurchaseAlert> onSuccess, Action<int,string> onFailure)
		{
			registerCallback<PurchaseAlert> ("queryPurchaseAlert", onSuccess, onFailure, (json) => { 
					return new PurchaseAlert(json);});
		}

		// Settings : Purchase Alert
		public override void queryPurchaseAlertSetting (Action<PurchaseAlertSetting> onSuccess, Action<int,string> onFailure)
		{
			registerCallback<PurchaseAlertSetting> ("queryPurchaseAlertSetting", onSuccess, onFailure, (json) => { 
					return new PurchaseAlertSetting(json);});
		}
		public override void updatePurchaseAlertSetting (PurchaseAlertSetting setting ,Action onSuccess, Action<int,string> onFailure)
		{
			registerCallback ("updatePurchaseAlertSetting", onSuccess, onFailure);
		}

		public override void queryTicketStatus(Action<List<Ticket>> onSuccess, Action<int, string> onFailure)
		{
			registerCallback<List<Ticket>> ("queryTicketStatus", onSuccess, onFailure, (json) => {
				// The whole success JSON goes to Ticket.parseList, and its list is handed to
				// onSuccess unchanged.
				return Ticket.parseList(json);
			});
		}
	}
}
