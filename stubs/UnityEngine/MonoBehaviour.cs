// Stand-in for Unity's MonoBehaviour and coroutines; messages (Awake, Start, Update...) are found by name, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new ArgumentNullException(nameof(routine));
			var co = new Coroutine(this, routine);
			Host.coroutines.Add(co);
			co.Advance();
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Messages.Find(GetType(), methodName, 0).Invoke(this, null));
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return StartCoroutine((IEnumerator)Messages.Find(GetType(), methodName, 1).Invoke(this, new[] { value }));
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.Stop();
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (var co in Host.coroutines.ToArray()) if (co.owner == this && co.routine == routine) co.Stop();
		}

		public void StopAllCoroutines()
		{
			foreach (var co in Host.coroutines.ToArray()) if (co.owner == this) co.Stop();
		}

		public void Invoke(string methodName, float time)
		{
			// When a one-parameter method has this name, it is called here with null, whereas
			// Unity's Invoke only calls parameterless methods.
			Host.After(time, () => { if (this != null) Messages.Invoke(this, methodName, null); });
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: resumed once a frame by the Host until its routine ends.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		double waitSeconds;
		Coroutine waitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Stop()
		{
			done = true;
			Host.coroutines.Remove(this);
		}

		/// <summary>Called once a frame; runs the routine to its next yield when its wait is over.</summary>
		internal void Tick()
		{
			if (done) return;
			if (waitFor != null)
			{
				if (!waitFor.done) return;
				waitFor = null;
			}
			if (waitSeconds > 0)
			{
				waitSeconds -= Time.deltaTime;
				if (waitSeconds > 1e-6) return;
				waitSeconds = 0;
			}
			Advance();
		}

		internal void Advance()
		{
			if (done) return;
			if (!routine.MoveNext())
			{
				Stop();
				return;
			}
			object current = routine.Current;
			if (current is WaitForSeconds w) waitSeconds = w.seconds;
			else if (current is Coroutine c) waitFor = c;
			else if (current is IEnumerator nested) waitFor = owner.StartCoroutine(nested);
		}
	}

	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			if (cache.TryGetValue(key, out var found)) return found;
			MethodInfo result = null;
			for (Type t = type; t != null && result == null; t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) { result = m; break; }
				}
			}
			cache[key] = result;
			return result;
		}

		/// <summary>Calls a message by name, with the argument when the method takes one; an IEnumerator result runs as a coroutine.</summary>
		internal static bool Invoke(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Find(mb.GetType(), name, 1);
			object[] args = new[] { arg };
			if (m == null || (arg != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
			{
				m = Find(mb.GetType(), name, 0);
				args = null;
			}
			if (m == null) return false;
			object result;
			try
			{
				result = m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator routine) mb.StartCoroutine(routine);
			return true;
		}
	}
}
