#if UNITY_ANDROID
using QuaviNex;
#endif
using System;
using System.Collections.Generic;
using UnityEngine;
using GGLVendor;

namespace QuaviNex
{
    /// <summary>
    /// GDC plugin for Unity interface class.
    /// </summary>
    public class Payment : MonoBehaviour
    {
        private const string GGL_LIBRARY_VERSION = "1.6.3";

        private static bool isDebugBuild = false;
        
        // Represents an instance of the Android PaymentImpl.
        private static PaymentImpl mPaymentImpl = new PaymentImplAndroid();

        /// <summary>
        /// Return GDC library version.
        /// </summary>
        /// <returns>GDC library version.</returns>
        public static string SDKVersion()
        {
            return GGL_LIBRARY_VERSION;
        }

        /// <summary>
        /// GDC library initialization.
        /// (Caution)
        ///  - This function should be called ASAP at the initial timing of the game.
        /// </summary>
        public static void initialize(string applicationId, string applicationSecret, Dictionary<string, string> config)
        {
            GGLLog.initialize();
            isDebugBuild = GGLLog.isDebugBuild();
            if(isDebugBuild){ Debug.Log(">>>> [C# layer] initialize"); }
          mPaymentImpl.initialize(applicationId, applicationSecret, config);
          if(isDebugBuild){ Debug.Log("<<<< [C# layer] initialize");}
        }

        /// <summary>
        /// Authentication for GDC.
        /// (Caution)
        ///  - This function should be called after initialize and before others.
        ///  - onSuccess or onFailure calback function should be given.
        /// </summary>
        /// <param name="onSuccess">Callback function on success.</param>
        /// This callback function doesn't need any arguments.
        /// <param name="onFailure">Callback function on failure. (error code, message)</param>
        /// automatically poped up.
        public static void authorize(string payload, Action onSuccess, Action<int, string> onFailure)
        {
			if(isDebugBuild){ Debug.Log(">>>> [C# layer] authorize"); }
			mPaymentImpl.authorize(payload, onSuccess, onFailure);
        }

        /// <summary>
        /// [Deprecated] Register x_user_id for GDC.
        /// (Caution)
        ///  - Use queryXuid.
        ///  - This function should be called after authroize and before registerAge.
        ///  - This function can use only a GDC account and reflects a GDC server.
        /// </summary>
        /// <param name="xUserId">x_user_id provided by JALSATO Platform.</param>
        /// <param name="xAppId">x_app_id provided by JALSATO Platform.</param>
        /// <param name="onSuccess">Callback function on success.</param>
        /// <param name="onFailure">Callback function on failure. (error code, message)
        /// automatically poped up.</param>
        public static void registerXuId(string xUserId, string xAppId, Action onSuccess, Action<int, string> onFailure)
        {
			if(isDebugBuild){ Debug.Log(">>>> [C# layer] registerXUserId"); }
			mPaymentImpl.registerXuId(xUserId, xAppId, onSuccess, onFailure);
        }

        /// <summary>
        /// Regsiter user's age and year of birth for GDC.
        /// (Caution)
        ///  - You should already have X_USER_ID.
        ///  - This function should be called after registerXUserId.
        ///  - This function can use only a GDC account and reflects a GDC server.
        /// </summary>
        /// <param name="isMinor">User's age(true:minor false:adult)</param>
        /// <param name="birthDay">User's year of birth(Time to use YYYY string format)</param>
        /// <param name="onSuccess">Callback function on success.</param>
        /// <param name="onFailure">Callback function on failure. (error code, message)
        /// automatically poped up.</param>
        public static void registerAge(bool isMinor, string birthDay, Action onSuccess, Action<int, string> onFailure)
        {
            if(isDebugBuild){ Debug.Log("-----[C# layer] registerAge start-----"); }
            mPaymentImpl.registerAge(isMinor, birthDay, onSuccess, onFailure);
        }

        /// <summary>
        /// Verify of the age top-up limit for GDC.
        /// (Caution)
        ///  -This function should be called after requesting for OpenID and X_USER_ID and before adding balance.
        ///  -This function can use only a GDC account and reflects a GDC server.
        /// </summary>
        /// <param name="onSuccess">Callback function on success.</param>
        /// <param name="onFailure">Callback function on failure. (error code, message)
        /// automatically poped up.</param>
        public static void verifyAge(Action<AgeVerification> onSuccess, Action<int, string> onFailure)
        {
            if(isDebugBuild){ Debug.Log("-----[C# layer] verifyAge start-----"); }
			mPaymentImpl.verifyAge(onSuccess, onFailure);
        }

        /// <summary>
        /// Get UUID.
        /// </summary>
        /// <returns>UUID</returns>
        public static string getUUID()
        {
			return mPaymentImpl.getUUID();
        }

        /// <summary>
        /// Check whether the user was authorized or not.
        /// </summary>
        /// <returns>True if the user was authorized. False in other cases.</returns>
        public static bool isAuthorized()
        {
        	return mPaymentImpl.isAuthorized();
        }

        /// <summary>
        /// Acquire the x_user_id
        /// (Caution)
        ///  -This function should be called after authroize.
        ///  -If the user has not registered, this function returns a new x_user_id.
        ///  -Even if the user re-installs or the decive failed, this function can acquire the same x_user_id.
        /// </summary>
        /// <param name="onSuccess">Callback function on success.</param>
        /// <param name="onFailure">Callback function on failure. (error code, message)
        /// automatically poped up.</param>
        public static void queryXuid(Action<Xuid> onSuccess, Action<int, string> onFailure)
        {
            if(isDebugBuild){ Debug.Log("-----[C# layer] queryXuid start-----"); }
			mPaymentImpl.queryXuid(onSuccess, onFailure);
        }

        /// <summary>
        /// Reset Authorization.
        /// (Caution)
        ///  -This function should be called after authroize.
        ///  -You should call authorize again because you will call this function at the end of the game.
        /// </summary>
        public static void resetAuthorization()
        {
            if(isDebugBuild){ Debug.Log(">>>> [C# layer] resetAuthorization"); }
            mPaymentImpl.resetAuthorization();
            if(isDebugBuild){ Debug.Log("<<<< [C# layer] resetAuthorization");}
        }

        /// <summary>
        /// request serverside signing.
        /// </summary>
        /// <param name="data">Data to sign</param>
        /// <returns>signed data including time</returns>
        public static string sign(string data)
        {
			if(isDebugBuild){ Debug.Log(">>>> [C# layer] sign"); }
			string result = mPaymentImpl.sign(data);
			if(isDebugBuild){ Debug.Log("<<<< [C# layer] signingRequest"); }
			return result;
        }

        /// <summary>
        /// Same as queryXUserId, but retry after certain sec if failed.
        /// </summary>
        public static void queryXUserIdWithRetry(System.Action<Xuid> onSuccess, System.Action<int, string> onFailure, int retryCount = 4)
        {
          if(isDebugBuild){ Debug.Log("-----[C# layer] queryXUserIdWithRetry start-----"); }
          mPaymentImpl.queryXUserIdWithRetry(onSuccess, onFailure, retryCount);
        }

        /// <summary>
        /// JP users only.
        /// </summary>
        public static void requestMigrationCode(int renew, Action<string> onSuccess, Action<int, string> onFailure)
        {
        	if (isDebugBuild) {Debug.Log("---[C# layer] reqeustMigrationCode start-----");}
        	mPaymentImpl.requestMigrationCode(renew, onSuccess, onFailure);
        }

        public static void registerMigrationPassword(string password, Action onSuccess, Action<int, string> onFailure)
        {
        	if(isDebugBuild) { Debug.Log("---[C# layer] registerMigrationPassword start-----"); }
        	mPaymentImpl.registerMigrationPassword(password, onSuccess, onFailure);
        }

        public static void verifyMigrationCode(string code, string password, Action<MigrationCodeVerifyResult> onSuccess, Action<int, string> onFailure)
        {
        	if(isDebugBuild) { Debug.Log("---[C# layer] verifyMigrationCode start-----"); }
        	mPaymentImpl.verifyMigrationCode(code, password, onSuccess, onFailure);
        }
        
        /// <summary>
        /// Get all regsitered Google account names 
        /// </summary>
        /// <returns> registered google emails </returns>
        public static string[] getGoogleAccountNames()
        {
			return mPaymentImpl.getGoogleAccountNames();
        }

        public static void registerMigrationUserAccount (string account, string password, Action onSuccess, Action<int, string> onFailure)
        {
        	if(isDebugBuild) { Debug.Log("---[C# layer] registerMigrationUserAccount start-----"); }
        	mPaymentImpl.registerMigrationUserAccount(account, password, onSuccess, onFailure);
        } 

        public static void verifyMigrationUserAccount (string account, string password, Action<MigrationVerifyResult> onSuccess, Action<int, string> onFailure)
        {
        	if(isDebugBuild) { Debug.Log("---[C# layer] verifyMigrationUserAccount start-----"); }
        	mPaymentImpl.verifyMigrationUserAccount(account, password, onSuccess, onFailure);
        }

        public static void requestMigration(MigrationVerifyResult result, Action onSuccess, Action<int, string> onFailure)
        {
        	if(isDebugBuild) { Debug.Log("---[C# layer] requestMigration start-----"); }
        	mPaymentImpl.requestMigration(result, onSuccess, onFailure);
        }
        
        /// <summary>
		/// Query acquire list of products.
		/// (Caution)
		///	 -products(items) must be created on GDC Web Management Console(GDC_MCQ) before query.
		///  -This function should be called after authroize.
		///  -This function returns only valid products.
		/// </summary>
		/// /// <param name="onSuccess">Callback function on success.</param>
		/// <param name="onFailure">Callback function on failure. (error code, message)
		/// automatically poped up.</param>
        public static void queryProductList(Action<ProductList> onSuccess, Action<int, string> onFailure)
        {
            if(isDebugBuild){ Debug.Log("-----[C# layer] queryProductList start-----"); }
			mPaymentImpl.queryProductList(onSuccess, onFailure);
        }

        /// <summary>
		/// Query the order.
		/// (Caution)
		///  -This request must be the initial one for purchase.
		///  -You should prepare a purchase id for each request.
		///  -Even if this fails due to network error, you can use the purchase_id for 7 days.
		///  -This function should be called after authroize.
		/// </summary>
		/// <param name="productId">Product ID</param>
		/// <param name="onSuccess">Callback function on success.</param>
		/// <param name="onFailure">Callback function on failure. (error code, message)
		/// automatically poped up.</param>
		/// <param name="onSuccessNeedCaution">Callback function on success without receipt because of user caution.</param>
		/// Treated as a failure.
        public static void queryOrder(string productId, Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution)
        {
            if(isDebugBuild){ Debug.Log("-----[C# layer] queryOrder start-----"); }
            mPaymentImpl.queryOrder(productId, onSuccess, onFailure, onSuccessNeedCaution);
        }

		/// <summary>
		/// Query the order.
		/// (Caution)
		///  - This request must be the initial one for purchase.
		///  - You should prepare a purchase id for each request.
		///  - Even if this fails due to network error, you can use the purchase_id for 7 days.
		///  - This function should be called after authroize.
		/// </summary>
		/// <param name="product">Product</param>
		/// <param name="onSuccess">Callback function on success.</param>
		/// <param name="onFailure">Callback function on failure. (error code, message)
		/// automatically poped up.</param>
		/// <param name="onSuccessNeedCaution">Callback function on success without receipt because of user caution.</param>
		/// Treated as a failure.
		public static void queryOrder(Product product, Action<Order> onSuccess, Action<int, string> onFailure, Action<Order> onSuccessNeedCaution)
		{
			if(isDebugBuild){ Debug.Log("-----[C# layer] queryOrder start-----"); }
			mPaymentImpl.queryOrder(product, onSuccess, onFailure, onSuccessNeedCaution);
		}

		/// <summary>
        /// Query the order.
        /// </summary>
        /// <param name="onSuccess">Callback function on success.</param>
        /// <param name="onFailure">Callback function on failure. (error code, message)
        /// automatically poped up.</param>
        public static void queryUnfinishedOrder(Action<Order> onSuccess, Action<int, string> onFailure)
        {
        	if(isDebugBuild){ Debug.Log("-----[C# layer] queryUnfinishedOrder start-----"); }
			mPaymentImpl.queryUnfinishedOrder(onSuccess, onFailure);
        }

        /// <summary>
		/// Purchase of a whole order(Submission to Google/JALSATO Platform).
		/// (Caution)
		///  -This function should be called after getting a valid order by queryOrder.
		///  -This function should be called after authroize.
		/// </summary>
		/// <param name="order">Order to purchase.</param>
		/// <param name="onSuccess">Callback function on success.</param>
		/// <param name="onFailure">Callback function on failure. (error code, message)
		/// automatically poped up.</param>
        public static void submit(Order order, Action onSuccess, Action<int, string> onFailure)
        {
            if(isDebugBuild){ Debug.Log("-----[C# layer] submit start-----"); }
            mPaymentImpl.submit(order, onSuccess, onFailure);
        }

        /// <summary>
		/// Purchase of a whole order
		/// </summary>
		public static void confirmPurchaseTransaction(Action<bool> onSuccess, Action<int, string> onFailure)
        {
        	if(isDebugBuild){Debug.Log(">>>> [C# layer] confirmPurchaseTransaction");}
        	mPaymentImpl.confirmPurchaseTransaction(onSuccess, onFailure);
        }

        /// <summary>
		/// Restore Order(Google IAB purchase).
		/// </summary>
		/// <param name="onSuccess">Callback function on success.</param>
		/// <param name="onFailure">Callback function on failure. (error code, message)
		/// automatically poped up.</param>
        public static void restoreOrder(Action onSuccess, Action<int, string> onFailure)
        {
            if(isDebugBuild){ Debug.Log("-----[C# layer] restoreOrder start-----"); }
            mPaymentImpl.restoreOrder(onSuccess, onFailure);
        }


        /// <summary>
        /// Acquire balance for GDC.
        /// </summary>
        /// <param name="onSuccess">Callback for success</param>
        /// <param name="onFailure">Callback for failure</param>
        /// <param name="days">default is all</param>
        ///   -1: Acquire all balance.
        ///    0: Acquire today's balance.
        ///    7: Acquire the balance for 7 days.
        ///   30: Acquire the balance for 30 days.
        ///   90: Acquire the balance for 90 days.
        public static void queryBalance(Action<Balance> onSuccess, Action<int, string> onFailure, int days = -1)
        {
            if(isDebugBuild){ Debug.Log("-----[C# layer] queryBalance start-----"); }
            mPaymentImpl.queryBalance(onSuccess, onFailure, days);
        }

        /// <summary>
        /// Acquire balance for GDC.
        /// </summary>
        /// <param name="onSuccess">Callback for success</param>
        /// <param name="onFailure">Callback for failure</param>
        /// <param name="days">default is all</param>
        ///   -1: Acquire all balance.
        ///    0: Acquire today's balance.
        ///    7: Acquire the balance for 7 days.
        ///   30: Acquire the balance for 30 days.
        ///   90: Acquire the balance for 90 days.
        public static void queryBalanceList(Action<BalanceList> onSuccess, Action<int, string> onFailure, int offset, int limit, int days = -1)
        {
            if(isDebugBuild){ Debug.Log("-----[C# layer] queryBalance start-----"); }
            mPaymentImpl.queryBalanceList(onSuccess, onFailure, offset, limit, days);
        }

        /// <summary>
        /// Acquire transaction histories for GDC.
        /// </summary>
        public static void queryTransactionHistory(Action<TransactionHistory> onSuccess, Action<int, string> onFailure, int offset, int limit) 
        {
          if(isDebugBuild){ Debug.Log("-----[C# layer] queryTransactionHistory start-----"); }
          mPaymentImpl.queryTransactionHistory(onSuccess, onFailure, offset, limit);
        }

        /// <summary>
        /// Acquire refund balance for GDC.
        /// </summary>
        public static void queryRefundBalance(Action<RefundBalance> onSuccess, Action<int, string> onFailure) 
        {
          if(isDebugBuild){ Debug.Log("-----[C# layer] queryRefundBalance start-----"); }
          mPaymentImpl.queryRefundBalance(onSuccess, onFailure);
        }

        /// <summary>
        /// [Deplicated]
        /// iOS ONLY: Query country code.
        /// </summary>
        [Obsolete("This functionality is deplicated.")]
        public static void queryCountry(Action<string> onSuccess, Action<int, string> onFailure)
        {
            if(isDebugBuild){ Debug.Log("-----[C# layer] queryCountry start-----"); }
            mPaymentImpl.queryCountry(onSuccess, onFailure);
        }

        public static bool isDeviceChanged()
        {
        	return mPaymentImpl.isDeviceChanged();
        }

        public static void updateUserToken(Action onSuccess, Action<int, string> onFailure)
        {
			mPaymentImpl.updateUserToken(onSuccess, onFailure);
        }

        public static bool isDeviceCompromised()
        {
        	return mPaymentImpl.isDeviceCompromised();
        }

        public static string getAppId()
        {
        	if(isDebugBuild){Debug.Log(">>>> [C# layer] getAppId");}
        	string result = mPaymentImpl.getAppId();
        	if(isDebugBuild){Debug.Log("<<<< [C# layer] getAppId");}
        	return result;
        }

        /// <summary>
		/// Acquire a purchase alert.
		/// </summary>
		/// <param name="product">a product will be charged for.</param>
		/// <param name="onSuccess">callback to act on success.</param>
		/// <param name="onFailure">callback to act on failure.</param>
		public static void queryPurchaseAlert(Product product, Action<PurchaseAlert> onSuccess, Action<int, string> onFailure)
		{
			mPaymentImpl.queryPurchaseAlert(product, onSuccess, onFailure);
		}

		/// <summary>
		/// Acquire a setting for purchase alert.
		/// </summary>
		/// <param name="onSuccess">callback to act on success.</param>
		/// <param name="onFailure">callback to act on failure.</param>
		public static void queryPurchaseAlertSetting(Action<PurchaseAlertSetting> onSuccess, Action<int, string> onFailure)
		{
			mPaymentImpl.queryPurchaseAlertSetting(onSuccess, onFailure);
		}

		/// <summary>
		/// Update a setting for purchase alert.
		/// </summary>
		/// <param name="setting">a new setting to update.</param>
		/// <param name="onSuccess">callback to act on success.</param>
		/// <param name="onFailure">callback to act on failure.</param>
		public static void updatePurchaseAlertSetting(PurchaseAlertSetting setting, Action onSuccess, Action<int, string> onFailure)
		{
			mPaymentImpl.updatePurchaseAlertSetting(setting, onSuccess, onFailure);
		}

		/// <summary>
		/// Acquire ticket statuses.
		/// </summary>
		/// <param name="onSuccess">callback to act on success.</param>
		/// <param name="onFailure">callback to act on failure.</param>
		public static void queryTicketStatus(Action<List<Ticket>> onSuccess, Action<int, string> onFailure)
		{
			mPaymentImpl.queryTicketStatus(onSuccess, onFailure);
		}

        public static PaymentError getError(int errorCode)
        {
            return mPaymentImpl.getError(errorCode);
        }
    }
}
