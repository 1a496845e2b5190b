// Stand-in for Unity's serialization as Instantiate uses it: copies serialized fields, pointing references inside the clone at the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		/// <summary>Public or [SerializeField] instance fields, as Unity serializes them.</summary>
		internal static FieldInfo[] SerializedFields(Type type)
		{
			if (fieldCache.TryGetValue(type, out var cached)) return cached;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (!IsSerializable(f.FieldType)) continue;
					list.Add(f);
				}
			}
			var result = list.ToArray();
			fieldCache[type] = result;
			return result;
		}

		internal static bool IsSerializable(Type type)
		{
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
			if (typeof(Delegate).IsAssignableFrom(type)) return false;
			// A list or array whose elements are themselves lists or arrays passes these checks
			// and is copied, whereas Unity's serializer skips such nested collections.
			if (type.IsArray) return IsSerializable(type.GetElementType());
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(type.GetGenericArguments()[0]);
			if (type.IsGenericType || type.IsInterface || type.IsAbstract) return false;
			return type.IsValueType || type.IsSerializable;
		}

		internal static GameObject CloneHierarchy(GameObject original, Dictionary<object, object> map)
		{
			GameObject clone = CreateShells(original, map);
			CopyFields(original, map);
			return clone;
		}

		static GameObject CreateShells(GameObject original, Dictionary<object, object> map)
		{
			var clone = new GameObject(original.name, true);
			clone.activeSelfValue = original.activeSelfValue;
			clone.tag = original.tag;
			clone.layer = original.layer;
			map[original] = clone;
			map[original.transform] = clone.transform;
			// Only local position and scale are copied; Unity's Instantiate copies the rotation as
			// well.
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localScale = original.transform.localScale;
			foreach (var c in original.components)
			{
				if (c is Transform || c.destroyed) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.gameObject = clone;
				if (c is Behaviour b) ((Behaviour)cc).enabledValue = b.enabledValue;
				clone.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in original.transform)
			{
				if (child.gameObject.destroyed) continue;
				GameObject childClone = CreateShells(child.gameObject, map);
				childClone.transform.SetParent(clone.transform, false);
			}
			return clone;
		}

		static void CopyFields(GameObject original, Dictionary<object, object> map)
		{
			foreach (var c in original.components)
			{
				if (c is Transform || c.destroyed) continue;
				object target = map[c];
				foreach (var f in SerializedFields(c.GetType())) f.SetValue(target, Copy(f.GetValue(c), f.FieldType, map, 0));
			}
			foreach (Transform child in original.transform) if (!child.gameObject.destroyed) CopyFields(child.gameObject, map);
		}

		internal static ScriptableObject CloneScriptable(ScriptableObject original)
		{
			var clone = (ScriptableObject)Activator.CreateInstance(original.GetType(), true);
			var map = new Dictionary<object, object>();
			foreach (var f in SerializedFields(original.GetType())) f.SetValue(clone, Copy(f.GetValue(original), f.FieldType, map, 0));
			clone.name = original.name + "(Clone)";
			return clone;
		}

		static object Copy(object value, Type type, Dictionary<object, object> map, int depth)
		{
			// A null field of a plain serializable class stays null in the clone, whereas Unity's
			// serializer has no null for such classes and gives the clone a new default instance.
			if (value == null) return null;
			if (value is Object obj) return map.TryGetValue(obj, out var mapped) ? mapped : obj;
			Type vt = value.GetType();
			if (vt.IsPrimitive || vt.IsEnum || value is string || vt.IsValueType) return value;
			if (depth > 10) return null;
			if (value is Array array)
			{
				Type et = vt.GetElementType();
				var copy = Array.CreateInstance(et, array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), et, map, depth + 1), i);
				return copy;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = vt.GetGenericArguments()[0];
				var copy = (IList)Activator.CreateInstance(vt);
				foreach (var item in (IList)value) copy.Add(Copy(item, et, map, depth + 1));
				return copy;
			}
			if (!IsSerializable(vt)) return null;
			object result = CreatePlain(vt);
			foreach (var f in SerializedFields(vt)) f.SetValue(result, Copy(f.GetValue(value), f.FieldType, map, depth + 1));
			return result;
		}

		internal static object CreatePlain(Type type)
		{
			if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(type, true);
			return RuntimeHelpers.GetUninitializedObject(type);
		}
	}
}
