// Stand-in for Unity's GameObject, Component and Transform: a tree of objects holding components.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		/// <summary>True for a loaded prefab and its children: no messages run until it is instantiated.</summary>
		internal bool isAsset;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			var t = new Transform();
			t.gameObject = this;
			components.Add(t);
			if (!asset) Host.AddRoot(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; }
		public int layer { get; set; }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeSelfValue) return false;
				Transform p = transform.parent;
				return p == null ? !isAsset : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			bool after = activeInHierarchy;
			if (before != after) Host.ActiveChanged(this, after);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			var all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) return;
			foreach (var c in go.components) if (c is T t && !c.destroyed) list.Add(t);
			foreach (Transform child in go.transform) Collect(child.gameObject, list, includeInactive);
		}

		/// <summary>Finds an active object by name, breadth first from the scene roots.</summary>
		public static GameObject Find(string name)
		{
			var queue = new Queue<GameObject>(Host.Roots);
			while (queue.Count > 0)
			{
				var go = queue.Dequeue();
				if (!go.activeInHierarchy) continue;
				// A name containing '/' is compared whole in this stub, while Unity treats it as a
				// path through the hierarchy.
				if (go.name == name) return go;
				foreach (Transform child in go.transform) queue.Enqueue(child.gameObject);
			}
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, true); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }

		internal void SendMessage(string methodName, object value, bool withArg)
		{
			// When no component has the method, nothing happens in this stub; Unity's default
			// RequireReceiver option logs an error.
			foreach (var c in components.ToArray())
			{
				if (c is MonoBehaviour mb && !c.destroyed) Messages.Invoke(mb, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (gameObject != null && gameObject.activeInHierarchy && this is MonoBehaviour mb && mb.awoken)
					Messages.Invoke(mb, value ? "OnEnable" : "OnDisable", null);
				OnEnabledChanged();
			}
		}

		/// <summary>Hook for stand-ins whose components act when enabled (tweens).</summary>
		protected virtual void OnEnabledChanged() { }

		public bool isActiveAndEnabled { get { return enabledValue && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			// Parent scale and rotation are ignored in this stub, unlike Unity; a parent at
			// (1,0,0) with local (2,0,0) always gives (3,0,0).
			get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
			set { localPosition = parentValue == null ? value : value - parentValue.position; }
		}

		public Transform parent
		{
			get { return parentValue; }
			set { SetParent(value, true); }
		}

		public Transform root { get { return parentValue == null ? this : parentValue.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform newParent) { SetParent(newParent, true); }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (ReferenceEquals(newParent, parentValue)) return;
			bool before = gameObject.activeInHierarchy;
			Vector3 world = position;
			if (parentValue != null) parentValue.children.Remove(this);
			else Host.RemoveRoot(gameObject);
			parentValue = newParent;
			if (newParent != null) newParent.children.Add(this);
			else if (!gameObject.isAsset) Host.AddRoot(gameObject);
			if (worldPositionStays) position = world;
			if (newParent != null && newParent.gameObject.isAsset != gameObject.isAsset) Host.SetAsset(gameObject, newParent.gameObject.isAsset);
			bool after = gameObject.activeInHierarchy;
			if (before != after) Host.ActiveChanged(gameObject, after);
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				Transform next = null;
				foreach (var c in t.children) if (c.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		/// <summary>
		/// A root always gives 0 in this stub, while Unity gives its index among the scene's roots.
		/// </summary>
		public int GetSiblingIndex() { return parentValue == null ? 0 : parentValue.children.IndexOf(this); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
