// Stand-in for Unity's Android bridge: AndroidJavaObject/AndroidJavaClass call the Java stand-in registered under the
// class name, and UnityPlayer.UnitySendMessage is the Java side's way back to a GameObject.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		static readonly Dictionary<string, object> javaClasses = new Dictionary<string, object>();

		static AndroidJavaObject() { Host.onReset += javaClasses.Clear; }

		/// <summary>Registers the stand-in for a Java class: each call runs its public method of that name. Host.Reset clears the list.</summary>
		public static void Register(string className, object javaClass) { javaClasses[className] = javaClass; }

		readonly string className;

		/// <summary>The Java class is looked up at each call, so a stand-in registered later serves an object made earlier.</summary>
		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }
		public void Dispose() { }

		object Invoke(string methodName, object[] args)
		{
			if (!javaClasses.TryGetValue(className, out object target)) throw new InvalidOperationException("java.lang.ClassNotFoundException: " + className);
			foreach (var m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if (m.Name != methodName || m.GetParameters().Length != args.Length) continue;
				try
				{
					return m.Invoke(target, args);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					throw;
				}
			}
			throw new InvalidOperationException("java.lang.NoSuchMethodError: " + className + "." + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	/// <summary>The Java side's UnityPlayer: sends a message to the active GameObject of that name, as Unity does.</summary>
	public static class UnityPlayer
	{
		public static void UnitySendMessage(string objectName, string methodName, string message)
		{
			GameObject target = GameObject.Find(objectName);
			if (target == null) Debug.LogWarning("SendMessage: object " + objectName + " not found!");
			else target.SendMessage(methodName, message);
		}
	}
}
