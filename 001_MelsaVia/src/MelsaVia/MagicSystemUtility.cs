/*
 * Turns message text into an auto-advance wait time, and scales values by the Live2D ratio.
 * Bracketed segments are stripped first. The remaining character count is multiplied by the
 * per-character wait time from the config. The list overload writes the stripped strings back into
 * the caller's list and times only the longest entry.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MelsaVia{
	public static class MagicSystemUtility{

		/**
		 * 表示可能な文字数に変換し、時間換算で戻す
		 */
		public static float CheckStringNumToTime(List<string> str){
			MagicConfig conf = (MagicConfig)Device.config;
			float totalTime = 0;
			int maxNum = 0;

			//[]のなかは削る
			if (str != null) {
				for (int i = 0; i < str.Count; i++) {
					int orgLen = 0;
					// The stripped text replaces the original element, so the caller's list is
					// changed in place.
					str [i] = CheckStringNumToTimeExec (str [i]);
					orgLen = str [i].Length;
					if (maxNum <= orgLen) {
						maxNum = orgLen;
					}
				}
				// Example: ["ab[x]c", "de"] becomes "abc" (3) and "de" (2), so the result is 3
				// times the per-character wait. A null or empty list gives 0.
				totalTime = maxNum * conf.defaultNumWordAutoWaitTime;
			}

			return totalTime;
		}

		public static float CheckStringNumToTime(string str){
			MagicConfig conf = (MagicConfig)Device.config;
			float totalTime = 0;
			int orgLen = 0;
			//[]のなかは削る
			if (str != null && str != "") {
				str = CheckStringNumToTimeExec (str);
				orgLen = str.Length;

				totalTime = orgLen * conf.defaultNumWordAutoWaitTime;
			}
			return totalTime;
		}

		public static string CheckStringNumToTimeExec(string str){
			string newStr = str;
			int[] idxAry = new int[2];
			while(true){
				idxAry [0] = newStr.IndexOf ("[");
				if (idxAry [0] < 0) {
					break;
				}
				// The search starts at the "[" just found. An unmatched "[" ends the loop and
				// stays in the text, so "a[b]c[d" becomes "ac[d".
				idxAry [1] = newStr.IndexOf ("]", idxAry [0]);
				if (idxAry [1] < 0) {
					break;
				}
				newStr = newStr.Remove (idxAry [0], idxAry [1] + 1 - idxAry [0]);
			}
			return newStr;
		}

		public static float CheckLive2dScaleNew(float val){
			float newVal = val;
			// A ratio of zero or below leaves the value unscaled.
			if (L2DManager.ratio > 0f) {
				newVal = val * L2DManager.ratio;
			}
			return newVal;
		}

		public static Vector3 CheckLive2dScaleNew(Vector3 val){
			Vector3 newVal = val;
			if (L2DManager.ratio > 0f) {
				newVal = val * L2DManager.ratio;
			}
			return newVal;
		}

		public static float CheckLive2dScaleTrans(Live2dObject obj, float val){
			float newVal = val;
			// A null object returns the value unscaled. Otherwise the object itself is not read.
			if (obj != null) {
				if (L2DManager.ratio > 0f) {
					newVal = val * L2DManager.ratio;
				}
			}
			return newVal;
		}
	}

}
