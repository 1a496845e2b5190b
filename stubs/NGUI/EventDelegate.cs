// Stand-in for NGUI's EventDelegate: a call set in the inspector (target, method name, parameters) or in code (a Callback).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[Serializable]
	public class Parameter
	{
		/// <summary>The object passed; a GameObject is handed on as its component when the method asks for one.</summary>
		public UnityEngine.Object obj;
		/// <summary>When set, the value of this field or property of obj (or of one of its components) is passed instead.</summary>
		public string field;
	}

	public MonoBehaviour target;
	public string method;
	public Parameter[] parameters;
	[NonSerialized] Callback callback;

	public EventDelegate() { }

	public EventDelegate(Callback call) { callback = call; }

	public void Execute()
	{
		if (callback != null)
		{
			callback();
			return;
		}
		if (target == null || string.IsNullOrEmpty(method)) return;
		int count = parameters == null ? 0 : parameters.Length;
		var candidates = new List<MonoBehaviour> { target };
		candidates.AddRange(target.GetComponents<MonoBehaviour>());
		foreach (var mb in candidates)
		{
			for (Type t = mb.GetType(); t != null; t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == method && m.GetParameters().Length == count)
					{
						Invoke(mb, m);
						return;
					}
				}
			}
		}
		throw new MissingMethodException(target.GetType().Name, method);
	}

	void Invoke(MonoBehaviour mb, MethodInfo m)
	{
		var types = m.GetParameters();
		var args = new object[types.Length];
		for (int i = 0; i < args.Length; i++) args[i] = string.IsNullOrEmpty(parameters[i].field) ? Argument(parameters[i].obj, types[i].ParameterType) : Value(parameters[i]);
		try
		{
			m.Invoke(mb, args);
		}
		catch (TargetInvocationException e)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	static object Argument(UnityEngine.Object obj, Type type)
	{
		if (obj == null || type.IsInstanceOfType(obj)) return obj;
		GameObject go = obj is Component c ? c.gameObject : (GameObject)obj;
		return type == typeof(GameObject) ? go : go.GetComponent(type);
	}

	static object Value(Parameter p)
	{
		var owners = new List<object> { p.obj };
		if (p.obj is GameObject go) owners.AddRange(go.GetComponents<Component>());
		foreach (var owner in owners)
		{
			var f = owner.GetType().GetField(p.field);
			if (f != null) return f.GetValue(owner);
			var prop = owner.GetType().GetProperty(p.field);
			if (prop != null) return prop.GetValue(owner);
		}
		throw new MissingMemberException(p.obj.name, p.field);
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (var del in list.ToArray()) del.Execute();
	}

	/// <summary>Makes the callback the list's only delegate.</summary>
	public static void Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		list.Add(new EventDelegate(callback));
	}
}
