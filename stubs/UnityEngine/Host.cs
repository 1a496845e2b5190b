// The stand-in's own frame loop (no Unity counterpart): runs Start, Update, coroutines, queued work and end-of-frame destroys.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
		static readonly List<KeyValuePair<double, Action>> timers = new List<KeyValuePair<double, Action>>();
		static readonly List<Action> later = new List<Action>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static int inFlight;
		static readonly SemaphoreSlim postedSignal = new SemaphoreSlim(0);

		/// <summary>Called by Reset, so other stand-ins can clear their own static state.</summary>
		public static event Action onReset;

		/// <summary>Extra checks for work still pending (running tweens...), read by IsPending.</summary>
		public static readonly List<Func<bool>> pendingChecks = new List<Func<bool>>();

		public static GameObject[] Roots { get { return roots.ToArray(); } }

		/// <summary>Runs an action on the loop's thread at the start of the next frame; safe from any thread.</summary>
		public static void Post(Action action)
		{
			posted.Enqueue(action);
			postedSignal.Release();
		}

		/// <summary>Counts work in flight on another thread (a request), so IsPending waits for its reply.</summary>
		public static void BeginWork() { Interlocked.Increment(ref inFlight); }

		public static void EndWork() { Interlocked.Decrement(ref inFlight); }

		/// <summary>Runs an action after the given seconds of loop time.</summary>
		public static void After(float seconds, Action action) { timers.Add(new KeyValuePair<double, Action>(Time.time + seconds - 1e-6, action)); }

		/// <summary>Runs an action later in this frame, after the current callbacks and coroutines.</summary>
		public static void Later(Action action) { later.Add(action); }

		public static bool IsPending
		{
			get
			{
				if (!posted.IsEmpty || Volatile.Read(ref inFlight) > 0 || timers.Count > 0 || later.Count > 0 || destroyQueue.Count > 0) return true;
				foreach (var co in coroutines) if (!co.done) return true;
				foreach (var check in pendingChecks) if (check()) return true;
				return false;
			}
		}

		public static void Step()
		{
			// A frame with a request in flight and nothing posted waits (a little) for its reply, so a
			// reply arrives within a bounded number of frames however long the request took.
			if (posted.IsEmpty && Volatile.Read(ref inFlight) > 0) postedSignal.Wait(2000);
			while (postedSignal.CurrentCount > 0) postedSignal.Wait(0);
			// As in Unity, a coroutine started during this frame resumes from the next one.
			var resuming = coroutines.ToArray();
			int count = posted.Count;
			for (int i = 0; i < count && posted.TryDequeue(out var action); i++) action();

			foreach (var timer in timers.ToArray())
			{
				if (timer.Key <= Time.time)
				{
					timers.Remove(timer);
					timer.Value();
				}
			}

			foreach (var mb in behaviours.ToArray())
			{
				if (mb.destroyed || !mb.isActiveAndEnabled) continue;
				if (!mb.started)
				{
					mb.started = true;
					Messages.Invoke(mb, "Start", null);
				}
				if (!mb.destroyed && mb.isActiveAndEnabled) Messages.Invoke(mb, "Update", null);
			}

			foreach (var co in resuming)
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.Stop();
				else co.Tick();
			}

			RunLater();

			foreach (var mb in behaviours.ToArray())
			{
				if (!mb.destroyed && mb.isActiveAndEnabled && mb.started) Messages.Invoke(mb, "LateUpdate", null);
			}
			RunLater();

			while (destroyQueue.Count > 0)
			{
				var items = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (var obj in items) DestroyNow(obj);
			}

			Input.keysDown.Clear();
			Time.time += Time.deltaTime;
		}

		static void RunLater()
		{
			for (int guard = 0; later.Count > 0 && guard < 1000; guard++)
			{
				var action = later[0];
				later.RemoveAt(0);
				action();
			}
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>Runs frames until the condition holds; false if it still fails after maxFrames.</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames = 1000)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition()) return true;
				Step();
			}
			return condition();
		}

		/// <summary>Destroys every object and clears all queues and the clock.</summary>
		public static void Reset()
		{
			foreach (var root in roots.ToArray()) DestroyNow(root);
			roots.Clear();
			behaviours.Clear();
			coroutines.Clear();
			while (posted.TryDequeue(out _)) { }
			timers.Clear();
			later.Clear();
			destroyQueue.Clear();
			inFlight = 0;
			Input.keysDown.Clear();
			Time.time = 0f;
			onReset?.Invoke();
		}

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }

		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

		internal static void QueueDestroy(Object obj) { destroyQueue.Add(obj); }

		/// <summary>Makes a cloned or loaded hierarchy live: Awake and OnEnable run on its active parts.</summary>
		public static void Activate(GameObject go)
		{
			SetAsset(go, false);
			if (go.transform.parent == null) AddRoot(go);
			if (go.activeInHierarchy) ActiveChanged(go, true);
		}

		internal static void SetAsset(GameObject go, bool asset)
		{
			go.isAsset = asset;
			foreach (Transform child in go.transform) SetAsset(child.gameObject, asset);
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				behaviours.Add(mb);
				Messages.Invoke(mb, "Awake", null);
			}
			if (mb.enabledValue && !mb.destroyed && mb.gameObject.activeInHierarchy) Messages.Invoke(mb, "OnEnable", null);
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (go.isAsset || go.destroyed) return;
			if (!go.activeSelfValue) return;
			foreach (var c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || c.destroyed) continue;
				if (active) Wake(mb);
				else if (mb.awoken)
				{
					if (mb.enabledValue) Messages.Invoke(mb, "OnDisable", null);
					foreach (var co in coroutines.ToArray()) if (co.owner == mb) co.Stop();
				}
			}
			foreach (Transform child in go.transform) ActiveChanged(child.gameObject, active);
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				bool wasActive = go.activeInHierarchy;
				foreach (var c in go.components.ToArray()) DestroyComponent(c, wasActive);
				go.destroyed = true;
				var parent = go.transform.parent;
				if (parent != null) parent.children.Remove(go.transform);
				roots.Remove(go);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component comp)
			{
				DestroyComponent(comp, comp.gameObject.activeInHierarchy);
				comp.gameObject.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool wasActive)
		{
			if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
			{
				if (wasActive && mb.enabledValue) Messages.Invoke(mb, "OnDisable", null);
				Messages.Invoke(mb, "OnDestroy", null);
				foreach (var co in coroutines.ToArray()) if (co.owner == mb) co.Stop();
				behaviours.Remove(mb);
			}
			c.destroyed = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 30f; } }
		public static float time { get; internal set; }
	}
}
