// Stand-in for Unity's UnityEngine.Object: names, deferred Destroy, "fake null" after destruction, Instantiate.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal bool destroyQueued;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && destroyed); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name; }

		/// <summary>Destroys at the end of the current frame.</summary>
		public static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed || obj.destroyQueued) return;
			obj.destroyQueued = true;
			Host.QueueDestroy(obj);
		}

		public static void Destroy(Object obj, float t)
		{
			if (t <= 0f) { Destroy(obj); return; }
			Host.After(t, () => Destroy(obj));
		}

		public static void DontDestroyOnLoad(Object obj) { }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			T clone = Instantiate(original);
			GameObject go = clone is Component c ? c.gameObject : clone as GameObject;
			go.transform.SetParent(parent, false);
			return clone;
		}

		public static Object Instantiate(Object original)
		{
			if (original is ScriptableObject so) return Cloner.CloneScriptable(so);
			GameObject go = original is Component comp ? comp.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>();
			GameObject clone = Cloner.CloneHierarchy(go, map);
			clone.name = go.name + "(Clone)";
			if (go.transform.parent != null && !go.isAsset) clone.transform.SetParent(go.transform.parent, false);
			Host.Activate(clone);
			return original is Component ? (Object)map[original] : clone;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (var root in Host.Roots)
			{
				foreach (var c in root.GetComponentsInChildren<Component>(true))
					if (c is T t) return t;
			}
			return null;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}

	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public class Motion : Object { }

	public class AnimationClip : Motion
	{
		public float frameRate { get; set; } = 60f;
		public float length { get; set; }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
