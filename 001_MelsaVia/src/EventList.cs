using System;

/// <summary>
/// Tap gate: the callbacks it wraps run only while isEventEnable is true.
/// </summary>
public class EventList
{
	public bool isEventEnable = true;

	/// <summary>
	/// Wraps a callback so that it runs only while the gate is open; with isDisableEvent the gate
	/// closes as the callback runs, for taps that leave the screen.
	/// </summary>
	public Action Add(Action action, string tag = null, bool isDisableEvent = false)
	{
		return () =>
		{
			if (!isEventEnable)
			{
				return;
			}
			if (isDisableEvent)
			{
				isEventEnable = false;
			}
			action();
		};
	}

	public Action<T> Add<T>(Action<T> action)
	{
		return (T arg) =>
		{
			if (isEventEnable)
			{
				action(arg);
			}
		};
	}

	public Action<T1, T2> Add<T1, T2>(Action<T1, T2> action)
	{
		return (T1 arg1, T2 arg2) =>
		{
			if (isEventEnable)
			{
				action(arg1, arg2);
			}
		};
	}
}
