/*
 * Routes JSON responses from the native Android side to C# handlers registered for each request
 * type. Callers first register success, failure and cancel handlers under a type string with
 * InitPaymentCallback. Later the native side calls the public method of the same name, which
 * passes the JSON and its type key to doCallback. GetResultAndMessage reads RESULT and DATA from
 * that JSON, then ExecCallback picks the handler by result and hands it DATA re-encoded as JSON.
 * The handler table is static and shared, and Receiver creates the receiver object lazily and
 * keeps it alive across scene loads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GGLVendor;

/// GGLReceiver.cs
/// JavaからCSharpへレスポンスを受け取るクラス
/// gameObject名はGGLReceiverと名付けておかないと受け取れない
public class GGLReceiver : MonoBehaviour {
	// メソッド名
	const string keyPayment 						= "payment";
	/// <summary>
	/// Each type key must equal both the type string given to InitPaymentCallback and the one the
	/// matching receiver method passes to doCallback, or the lookup in ExecCallback finds nothing.
	/// </summary>
	const string keyPaymentInitialized 				= "payment_initialized";
	const string keyRegisterXUserID 				= "registerXUserID";
	const string keyRegisterAge 					= "registerAge";
	const string keyVerifyAge 						= "verifyAge";
	const string keyQueryForLiftLimit 				= "queryForLiftLimit";
	const string keyQueryXUserId					= "queryXUserId";
	const string keyRequestMigrationCode			= "requestMigrationCode";
	const string keyRegisterMigrationPassword 		= "registerMigrationPassword";
	const string keyVerifyMigrationCode 			= "verifyMigrationCode";
	const string keyRegisterMigrationUserAccount	= "registerMigrationUserAccount";
	const string keyVerifyMigrationUserAccount 		= "verifyMigrationUserAccount";
	const string keyRequestMigration 				= "requestMigration";
	const string keyUpdateUserToken 				= "updateUserToken"; 
  const string keyQueryForProductList             = "queryForProductList";
  const string keyQueryForOrder                   = "queryForOrder";
  const string keyQueryForProduct                 = "queryForProduct";
  const string keyPurchase                        = "purchase";
  const string keyConfirmPurchaseTransaction      = "confirmPurchaseTransaction";
  const string keyRestoreOrder                    = "restoreOrder";
  const string keyForceCommit                     = "forceCommit";
  const string keyQueryUnfinishedOrder            = "queryUnfinishedOrder";
  const string keyQueryCountry                    = "queryCountry";
  const string keyQueryBalance                    = "queryBalance";
  const string keyQueryBalanceUntilExpireDate     = "queryBalanceUntilExpireDate"; // Top up Balance Info with expire_date
  const string keyQueryTransactionHistory         = "queryTransactionHistory";
  const string keyQueryRefundBalance              = "queryRefundBalance";

  // 結果
  const string keyResult						= "RESULT";
  /// <summary>
  /// The numeric values index the handler array built in InitPaymentCallback: Success 0 is
  /// onSuccess, Failure 1 is onFailure, Cancel 2 is onCancel; Max marks a result that could not be
  /// read.
  /// </summary>
  enum Result
  {
    Success = 0,
    Failure,
    Cancel,
    Max
  };
  /// <summary>
  /// Only these two RESULT strings are recognised, and the comparison is exact and case-sensitive.
  /// </summary>
  const string resultSuccess					= "SUCCESS";
  const string resultFail						= "FAILED";

  // メッセージ
  const string keyMessage						= "DATA";
  const string keyDescription 				= "description";

  // Singleton
  static bool IS_DEBUG = GGLLog.isDebugBuild();

  /// <summary>
  /// Set only by the Receiver getter, not by Awake.
  /// </summary>
  private static GGLReceiver _instance = null;

  // CSharp Android間でcallbackを受け渡しするときのkeyとvalueのテーブル
  private static Dictionary<string, System.Action<string>[]> _cbTable = new Dictionary<string, System.Action<string>[]>();

  /// <summary>
  /// Stores the three handlers in one array, in the order the Result enum indexes them.
  /// Registration must happen before the native response arrives, since a response whose type has
  /// no entry is logged and dropped. The failure and cancel handlers may be null, in which case a
  /// matching response only logs an error.
  /// </summary>
  public void InitPaymentCallback(string type, System.Action<string> onSuccess, System.Action<string> onFailure = null, System.Action<string> onCancel = null)
  {
	  if(IS_DEBUG) {Debug.Log(">>>> [C# layer] InitPaymentCallback type["+type+"]"); }
    System.Action<string>[] array = { onSuccess, onFailure, onCancel };

    // 同じtypeで上書きされる
    if (_cbTable.ContainsKey(type))
    {
      // Removing first lets a second registration for the same type replace the earlier handlers
      // instead of making Add throw on a duplicate key, so only the latest handlers run.
      _cbTable.Remove(type);
    }
    _cbTable.Add(type, array);
  }

  /// <summary>
  /// Decodes the JSON into a Hashtable and returns true only when RESULT is exactly SUCCESS or
  /// FAILED. The message is the DATA object encoded back to a JSON string, or null when DATA is
  /// absent or the JSON does not decode to an object.
  /// </summary>
  bool GetResultAndMessage(string type, string json, out Result result, out string message)
  {
	  if(IS_DEBUG){Debug.Log(">>>> [C# layer] GetResultAndMessage json: " + json);}
    result = Result.Max;
    message = null;

    // json(string)をget
    Hashtable data = MiniJSON.JsonDecode(json) as Hashtable;
    if(data != null)
    {
      // resultのenumを得る
      if (data.Contains(keyResult))
      {
        string res = data[keyResult] as string;
        if(IS_DEBUG){ Debug.Log(">>>> [C# layer] GetResultAndMessage res: "+res); }
        if (res == resultSuccess)
        {
          result = Result.Success;
        }
        else if (res == resultFail)
        {
          result = Result.Failure;
        }
        else
        {
          // Any other RESULT value leaves result at Max, so the method returns false and no
          // handler runs.
          GGLLog.d(string.Format("Unexpected result.", res));
        }

      }
      else
      {
        GGLLog.e("no result found.");
      }

      // messageを得る
      if (data.Contains(keyMessage))
      {
        Hashtable msg = data[keyMessage] as Hashtable;
	      message = MiniJSON.JsonEncode(msg);
        if(IS_DEBUG){ Debug.Log(">>>> [C# layer] GetResultAndMessage message: "+message); }
        GGLLog.d(string.Format("message={0}", message));
      }
      else
      {
        GGLLog.d("message is none.");
      }
    }
    else
    {
      GGLLog.e("JsonDecode error");
    }

    // Example: {"RESULT":"FAILED","DATA":{...}} gives Failure and true, while a missing RESULT
    // gives Max and false.
    return (result != Result.Max);
  }

  bool ExecCallback(string type, string message, Result result)
  {
	  if(IS_DEBUG){Debug.Log(">>>> [C# layer] ExecCallback type["+type+"], message["+message+"]");}
    System.Action<string>[] func = null;
    if (_cbTable.TryGetValue(type, out func))
    {
      // The result value picks the slot, so Failure reads index 1, the onFailure handler; a
      // registered type with a null slot is logged and reported as not called.
      if (func[(int)result] != null)
      {
        func[(int)result].Invoke(message);
        return true;
      }
      else
      {
        GGLLog.e("Callback is not saved for event type: " + type);
      }
    }
    else
    {
      GGLLog.e("Callback Not Found: " + type);
    }

    return false;
  }

  // レスポンスから辞書で保存したcallbackを呼出す
  string response = string.Empty;
  /// <summary>
  /// Handles every native response by copying the JSON into the response field for the length of
  /// the call, parsing it and invoking the registered handler, with a log entry in place of the
  /// call when parsing or lookup fails.
  /// </summary>
  void doCallback(string json, string type)
  {
    response = string.Copy(json);
	  if(IS_DEBUG){Debug.Log(">>[C# layer] GGLReceiver#"+type+" json : " + response);}

    // typeはjs側の「キー」
    Result r;
    string str;
    if ( GetResultAndMessage(type, response, out r, out str) ) {
      // coreに格納されたcallback func( success/failure)更にそれを呼んだものをCalllback
      bool call = ExecCallback(type, str, r);
      if (!call)
      {
        GGLLog.e("failed to call callback.");
      }
    }
    else
    {
      GGLLog.e("failed to call callback due to no result. json["+response+"]");
    }

    response = string.Empty;
  }

  // InitPaymentCallbackと対になっている
  // response: jsonでエラーの内容など大量の情報渡す
  #region callbackFunc
  public void payment_initialized(string json)
  {
    doCallback(json, keyPaymentInitialized);
  }

  public void registerXUserID(string json)
  {
    doCallback(json, keyRegisterXUserID);
  }

  public void registerAge(string json)
  {
    doCallback(json, keyRegisterAge);
  }

  public void verifyAge(string json)
  {
    doCallback(json, keyVerifyAge);
  }

  public void queryXUserId(string json)
  {
    doCallback(json, keyQueryXUserId);
  }

  public void requestMigrationCode(string json)
  {
    doCallback(json, keyRequestMigrationCode);
  }

  public void registerMigrationPassword(string json)
  {
    doCallback(json, keyRegisterMigrationPassword);
  }

  public void verifyMigrationCode(string json)
  {
    doCallback(json, keyVerifyMigrationCode);
  }

  public void registerMigrationUserAccount(string json)
  {
    doCallback(json, keyRegisterMigrationUserAccount);
  }

  public void verifyMigrationUserAccount(string json)
  {
    doCallback(json, keyVerifyMigrationUserAccount);
  }

  public void requestMigration(string json)
  {
    doCallback(json, keyRequestMigration);
  }
  
 	public void updateUserToken(string json){
 		doCallback(json, keyUpdateUserToken);
 	}

  public void queryForProductList(string json)
  {
    doCallback(json, keyQueryForProductList);
  }

  public void queryForOrder(string json)
  {
    doCallback(json, keyQueryForOrder);
  }

  public void queryForProduct(string json)
  {
    doCallback(json, keyQueryForProduct);
  }

  public void purchase(string json)
  {
    doCallback(json, keyPurchase);
  }

  public void confirmPurchaseTransaction(string json) {
    doCallback(json, keyConfirmPurchaseTransaction);
  }

  public void restoreOrder(string json) {
    doCallback(json, keyRestoreOrder);
  }

  public void forceCommit(string json)
  {
    doCallback(json, keyForceCommit);
  }

  public void queryCountry(string json)
  {
    doCallback(json, keyQueryCountry);
  }

  /// <summary>
  /// These four types use literal strings rather than constants, so their registrations must use
  /// exactly these spellings.
  /// </summary>
  public void queryPurchaseAlert(string json) {
    doCallback(json, "queryPurchaseAlert");
  }

  public void queryPurchaseAlertSetting(string json) {
    doCallback(json, "queryPurchaseAlertSetting");
  }

  public void updatePurchaseAlertSetting(string json) {
    doCallback(json, "updatePurchaseAlertSetting");
  }

  public void queryTicketStatus(string json) {
    doCallback(json, "queryTicketStatus");
  }
  
  public void queryUnfinishedOrder(string json) {
    doCallback(json, keyQueryUnfinishedOrder);
  }

  public void queryBalance(string json) {
    doCallback(json, keyQueryBalance);
  }

  public void queryBalanceUntilExpireDate(string json) {
    doCallback(json, keyQueryBalanceUntilExpireDate);
  }

  public void queryTransactionHistory(string json) {
    doCallback(json, keyQueryTransactionHistory);
  }

  public void queryRefundBalance(string json) {
    doCallback(json, keyQueryRefundBalance);
  }

  #endregion

  /// <summary>
  /// Creates a GameObject with this component on first access and reuses it afterwards. Because
  /// only this getter sets _instance, a GGLReceiver added to a scene by other means is not the one
  /// Receiver returns.
  /// </summary>
  public static GGLReceiver Receiver
  {
    get
    {
      if ( _instance == null) {
		    GGLLog.d("Create GGLReceiver");
		    GameObject gameObject = new GameObject("GGLReceiver");
		    DontDestroyOnLoad(gameObject);
        _instance = gameObject.AddComponent<GGLReceiver>();
  			return _instance;
      }
      else
      {
        return _instance;
      }
    }
  }

  void Awake()
  {
    // Keeps every GGLReceiver object alive across scene loads, including ones not created through
    // Receiver.
    DontDestroyOnLoad(gameObject);
  }
  
}
