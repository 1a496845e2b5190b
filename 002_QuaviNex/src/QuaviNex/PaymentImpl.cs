/*
 * Defines the payment interface as a base class in which every virtual method reports itself as
 * unimplemented. Callback-style methods send a failure with code 0 and a fixed message, while
 * value-returning ones only log in debug builds and return a neutral default. Subclasses override
 * the methods they support and use the shared static helpers: registerCallback attaches success
 * and failure handlers to a callback name through GGLReceiver, and getErrorCode and
 * getErrorDescription decode the error JSON that every failure handler receives.
 */
using QuaviNex;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using GGLVendor;

namespace QuaviNex
{
	internal class PaymentImpl
	{
		/// <summary>
		/// Code 0 marks "not supported by this implementation" and is the code onFailure receives
		/// from every unimplemented callback method.
		/// </summary>
		const int ERROR_CODE_UNIMPLEMENTED_METHOD = 0;
		const string ERROR_MSG_UNIMPLEMENTED_METHOD = "Unimplemented method";

		public PaymentImpl () {}

		// Initialize.
		public virtual void initialize (string applicationId, string applicationSecret, Dictionary<string, string> config)
		{
			// There is no failure callback here, so an unimplemented initialize is visible only as
			// a debug-build log line.
			unimplemented ();
		}
		public virtual string getAppId ()
		{
			// The value-returning defaults never call back. getAppId and getUUID give an empty
			// string, and the bool queries give false.
			return unimplementedReturn<string> (string.Empty);
		}
		public virtual string getUUID ()
		{
			return unimplementedReturn<string> (string.Empty);
		}
		public virtual bool isAuthorized ()
		{
			return unimplementedReturn<bool> (false );
		}
		public virtual void resetAuthorization ()
		{
			unimplemented ();
		}
		public virtual string sign(string data)
		{
			return unimplementedReturn<string>(string.Empty);
		}
		public virtual void authorize (string payload, Action onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}

		// xUserId
		public virtual void queryXuid (Action<Xuid> onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual void queryXUserIdWithRetry (Action<Xuid> onSuccess, Action<int, string> onFailure, int retryCount = 4)
		{
			unimplemented (onFailure);
		}
		public virtual void registerXuId (string xUserId, string xAppId, Action onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}

		// Age Restriction.
		public virtual void registerAge (bool isMinor, string birthDay, Action onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual void verifyAge (Action<AgeVerification> onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}

		// Account Migration.
		public virtual void requestMigrationCode (int renew, Action<string> onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual void registerMigrationPassword (string password ,Action onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual void verifyMigrationCode (
			string code,
			string password,
			Action<MigrationCodeVerifyResult> onSuccess,
			Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual string[] getGoogleAccountNames ()
		{
			// Returns a new zero-length array rather than null, so callers can iterate the result
			// without a null check.
			return unimplementedReturn(new string[0] );
		}
		public virtual void registerMigrationUserAccount (string account, string password, Action onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual void verifyMigrationUserAccount (
			string account,
			string password,
			Action< MigrationVerifyResult> onSuccess,
			Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual void requestMigration (MigrationVerifyResult result, Action onSuccess,Action<int,string> onFailure) {
			unimplemented (onFailure);
		}

		// Order.
		public virtual void queryProductList (Action< ProductList> onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual void queryOrder (
			string productId,
			Action< Order> onSuccess,
			Action<int, string> onFailure,
			Action< Order> onSuccessNeedCaution)
		{
			unimplemented (onFailure);
		}
		public virtual void queryOrder (
			Product product,
			Action< Order> onSuccess,
			Action<int, string> onFailure,
			Action< Order> onSuccessNeedCaution)
		{
			unimplemented (onFailure);
		}
		public virtual void queryUnfinishedOrder (Action< Order> onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual void submit (Order order, Action onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual void confirmPurchaseTransaction (Action<bool> onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}

		// Order Refund & Restore.
		public virtual void restoreOrder (Action onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}

		// Balance & Transffer List & Refund Balance.
		public virtual void queryBalance (Action< Balance> onSuccess, Action<int, string> onFailure, int days = -1)
		{
			unimplemented (onFailure);
		}
		public virtual void queryBalanceList (
			Action< BalanceList> onSuccess,
			Action<int, string> onFailure,
			int offset,
			int limit,
			int days = -1)
		{
			unimplemented (onFailure);
		}
		public virtual void queryTransactionHistory (Action< TransactionHistory> onSuccess, Action<int, string> onFailure, int offset, int limit)
		{
			unimplemented (onFailure);
		}
		public virtual void queryRefundBalance (Action< RefundBalance> onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}

		// Country
		public virtual void queryCountry (Action<string> onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual bool isDeviceChanged ()
		{
			return unimplementedReturn<bool> (false);
		}
		public virtual void updateUserToken (Action onSuccess, Action<int, string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual bool isDeviceCompromised ()
		{
			return unimplementedReturn<bool> (false);
		}

		// Settings : Purchase Lock
		public virtual void queryPurchaseAlert (Product product, Action<PurchaseAlert> onSuccess, Action<int,string> onFailure)
		{
			unimplemented (onFailure);
		}

		// Settings : Purchase Alert
		public virtual void queryPurchaseAlertSetting (Action<PurchaseAlertSetting> onSuccess, Action<int,string> onFailure)
		{
			unimplemented (onFailure);
		}
		public virtual void updatePurchaseAlertSetting (PurchaseAlertSetting setting ,Action onSuccess, Action<int,string> onFailure)
		{
			unimplemented (onFailure);
		}

		// Ticket Status
		public virtual void queryTicketStatus(Action<List<Ticket>> onSuccess, Action<int, string> onFailure)
		{
			unimplemented(onFailure);
		}

		public virtual PaymentError getError(int errorCode)
		{
			// Unlike the other defaults, this one returns null, so callers of an unimplemented
			// getError must handle a null PaymentError.
			return unimplementedReturn<PaymentError>(null);
		}

	
		/// <summary>
		/// Attaches handlers for callbacks that carry no result. The success payload is ignored,
		/// and a null onSuccess or onFailure simply makes that outcome silent apart from the debug
		/// log.
		/// </summary>
		protected static void registerCallback(string name, Action onSuccess, Action<int, string> onFailure)
		{
			GGLReceiver.Receiver.InitPaymentCallback(
				name, 
				(json) =>{
					if (GGLLog.isDebugBuild()) { Debug.Log (string.Format ("[Callback] {0}#onSuccess", name)); }
					if (onSuccess != null) {
						onSuccess();
					}
				},
				(error) =>{
					if (GGLLog.isDebugBuild()) { Debug.Log (string.Format ("[Callback] {0}#onFailure", name)); }
					if (onFailure != null) {
						onFailure (getErrorCode (error), getErrorDescription (error));
					}
				},
				null
			);
		}

		/// <summary>
		/// Generic form: transform turns the success JSON into T before onSuccess sees it. A null
		/// onSuccess skips the transform entirely, so any side effects inside transform (such as
		/// the product cache) happen only when a success callback exists.
		/// </summary>
		protected static void registerCallback<T>(string name, Action<T> onSuccess, Action<int, string> onFailure, Func<string, T> transform)
		{
			GGLReceiver.Receiver.InitPaymentCallback(
				name, 
				(json) =>{
					if (GGLLog.isDebugBuild()) { Debug.Log (string.Format ("[Callback] {0}#onSuccess", name)); }
					if (onSuccess != null) {
						// A missing transform drops the success: onSuccess is not called at all,
						// and the only trace is a debug-build log line.
						if (transform == null) {
							if (GGLLog.isDebugBuild()) { Debug.Log (string.Format ("[Callback] {0}#onSuccess transform is not specified", name)); }
							return;
						}
						onSuccess(transform(json));
					}
				},
				(error) =>{
					if (GGLLog.isDebugBuild()) { Debug.Log (string.Format ("[Callback] {0}#onFailure", name)); }
					if (onFailure != null) {
						onFailure (getErrorCode (error), getErrorDescription (error));
					}
				},
				null
			);
		}
		/// <summary>
		/// Reads "code" only as a string. {"code":"42"} gives 42; a missing key or a numeric JSON
		/// value gives a null string, which Convert.ToInt32 turns into 0; a non-numeric string
		/// makes Convert.ToInt32 throw FormatException.
		/// </summary>
		protected static int getErrorCode (string error) {
			var table = MiniJSON.JsonDecode (error) as Hashtable;
			return Convert.ToInt32 (table ["code"] as string);
		}
			
		/// <summary>
		/// Returns the "description" entry, or null when it is missing or is not a string.
		/// </summary>
		protected static string getErrorDescription (string error) {
			var table = MiniJSON.JsonDecode (error) as Hashtable;
			return table ["description"] as string;
		}
		/// <summary>
		/// onFailure is optional, so the same helper serves callback methods, which get code 0 and
		/// the fixed message, and value-returning methods, which only get the debug log.
		/// </summary>
		protected static void unimplemented (Action<int, string> onFailure = null)
		{
			if (GGLLog.isDebugBuild()) { Debug.Log(ERROR_MSG_UNIMPLEMENTED_METHOD); }
			if (onFailure != null) { onFailure (ERROR_CODE_UNIMPLEMENTED_METHOD, ERROR_MSG_UNIMPLEMENTED_METHOD); }
		}
		protected static T unimplementedReturn<T> (T defaultReturnValue, Action<int, string> onFailure = null)
		{
			// The value-returning defaults call this without onFailure, so here unimplemented only
			// logs.
			unimplemented (onFailure);
			return defaultReturnValue;
		}
	}
}
