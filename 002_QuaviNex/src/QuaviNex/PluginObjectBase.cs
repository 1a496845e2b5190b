/*
 * Wraps one JSON object, decoded by MiniJSON into a Hashtable, and gives subclasses typed
 * accessors that fall back to defaults instead of failing on a missing key or an unexpected type.
 * The readAs family accepts both numbers and numeric strings, while the opt family casts the
 * stored value directly and uses the caller's default whenever the cast throws. toJsonString
 * encodes the table back to JSON.
 */
using QuaviNex;
using GGLVendor;
using System;
using System.Collections;
using System.Globalization;

namespace QuaviNex
{
	/// 
	/// Plugin object base.
	/// 
	public class PluginObjectBase {
		/// <summary>
		/// The default constructor leaves an empty table. The string constructor sets it to null
		/// when the JSON does not decode to an object; opt* check for that null, readAs* do not.
		/// </summary>
		protected Hashtable mJsonData = new Hashtable ();
		
		public PluginObjectBase ()
		{
		}
		
		public PluginObjectBase (string json)
		{
			mJsonData = MiniJSON.JsonDecode(json) as Hashtable;
		}
		
		public PluginObjectBase (Hashtable jsonData)
		{
			mJsonData = jsonData;
		}
		
		public string toJsonString ()
		{
			return MiniJSON.JsonEncode(mJsonData);
		}

		/// <summary>
		/// A double is truncated toward zero and a string goes through Int32.TryParse. Examples:
		/// 3.9 gives 3, "12" gives 12, "1.5" gives 0, and a bool or missing key gives 0.
		/// </summary>
		protected int readAsInt (string str)
		{
			if (mJsonData.Contains (str)) {
				object readValue = mJsonData [str];
				if (readValue is System.Double) {
					return (int)(System.Double)readValue;
				}
				if (readValue is System.String) {
					return convertToInt((String)readValue);
				}
			}
			return 0;
		}

		protected double readAsDouble (string str)
		{
			if (mJsonData.Contains (str)) {
				object readValue = mJsonData [str];
				if (readValue is System.Double) {
					return (double)readValue;
				}
				if (readValue is System.String) {
					// Strings are parsed with the invariant culture, so "2.5" gives 2.5 whatever
					// the device locale is; an unparsable string gives 0.0.
					return convertToDouble((String)readValue);
				}
			}
			return 0.0d;
		}
		
		protected string readAsString (string str)
		{
			if (mJsonData.Contains (str)) {
				object readValue = mJsonData [str];
				// Only real string values are returned; numbers are not converted, so {"n":5} read
				// as a string gives an empty string.
				if (readValue is System.String) {
					return (string)readValue;
				}
			}
			return string.Empty;
		}

		protected int convertToInt (String str)
		{
			int val;
			if (Int32.TryParse(str, out val)) {
				return val;
			}
			return 0;
		}

		protected double convertToDouble (String str)
		{
			double val;
			if (Double.TryParse(str, CultureInfo.InvariantCulture, out val)) {
				return val;
			}
			return 0.0d;
		}

		protected string optString(string key, string defaultValue = ""){
			if (mJsonData != null && mJsonData.ContainsKey (key)) {
				try {
					// The as-cast never throws, so a present key with a non-string value returns
					// null rather than defaultValue.
					return mJsonData [key] as string;
				} catch (Exception) { }
			}
			return defaultValue;
		}

		protected double optDouble(string key, double defaultValue = 0.0d){
			if (mJsonData != null && mJsonData.ContainsKey (key)) {
				try {
					// Only a boxed double unboxes here; any other type throws
					// InvalidCastException, which is caught, logged in debug builds, and replaced
					// by defaultValue.
					return (double)mJsonData [key];
				} catch (Exception) { 
					if (GGLLog.isDebugBuild()) {
						UnityEngine.Debug.Log ("Cast key=" + key + " to double failed: " + mJsonData [key] + " type=" + mJsonData [key]?.GetType().Name);
					}
				}
			}
			return defaultValue;
		}
		protected int optInt(string key, int defaultValue = 0){
			if (mJsonData != null && mJsonData.ContainsKey (key)) {
				try {
					//Note: D2P returns result as "Double"....So '(int)' cast may fail sometimes... 
					return (int)(double)mJsonData [key];
				} catch (Exception) { 
					if (GGLLog.isDebugBuild()) {
						UnityEngine.Debug.Log ("Cast key=" + key + " to int failed: " + mJsonData [key] + " type=" + mJsonData [key]?.GetType().Name);
					}
				}
			}
			return defaultValue;
		}

		protected bool optBool(string key, bool defaultValue = false){
			if (mJsonData != null && mJsonData.ContainsKey (key)) {
				try {
					// Only a boxed bool succeeds; the string "true" or the number 1 yields
					// defaultValue.
					return (bool)mJsonData [key];
				} catch (Exception) { 
					if (GGLLog.isDebugBuild()) {
						UnityEngine.Debug.Log ("Cast key=" + key + " to bool failed: " + mJsonData [key] + " type=" + mJsonData [key]?.GetType().Name);
					}
				}
			}
			return defaultValue;
		}
			
	}//PluginObjectBase
}//Namespace
