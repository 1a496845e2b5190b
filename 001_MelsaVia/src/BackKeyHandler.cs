using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Android back key: the handler pushed last gets it. Each push needs one matching pop.
/// </summary>
public class BackKeyHandler : MonoBehaviour
{
	private static readonly List<Action<GameObject>> handlers = new List<Action<GameObject>>();

	public static void PushHandleDelegate(Action<GameObject> handler)
	{
		handlers.Add(handler);
	}

	public static void PopHandleDelegate(Action<GameObject> handler)
	{
		int index = handlers.LastIndexOf(handler);
		if (index >= 0)
		{
			handlers.RemoveAt(index);
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && handlers.Count > 0)
		{
			handlers[handlers.Count - 1](gameObject);
		}
	}
}
