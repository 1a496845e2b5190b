/*
 * Adds an IsEmpty extension to any IList that is true when Count is zero; calling it on a null
 * list throws NullReferenceException.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Magic
{
	/// <summary>System系汎用ユーティリティ.</summary>
	public static class SystemUtility
    {
        public static bool IsEmpty<T>(this IList<T> self)
        {
            return self.Count == 0;
        }
	}
}
