using System;

/// <summary>
/// Tap gate: turning isEventEnable off stops the callbacks wrapped so far; a callback wrapped after
/// that (a dialog opened by the tap) runs until the gate is turned off again. Turning it on lets
/// every callback run.
/// </summary>
public class EventList
{
	private bool _isEventEnable = true;

	/// <summary>
	/// Callbacks numbered below this one are stopped while the gate is off.
	/// </summary>
	private int disabledBefore;

	private int count;

	public bool isEventEnable
	{
		get { return _isEventEnable; }
		set
		{
			_isEventEnable = value;
			if (!value)
			{
				disabledBefore = count;
			}
		}
	}

	private Func<bool> NewGate()
	{
		int number = count++;
		return () => _isEventEnable || number >= disabledBefore;
	}

	/// <summary>
	/// Wraps a callback so that it runs only while the gate lets it; with isDisableEvent the gate
	/// closes as the callback runs, for taps that leave the screen.
	/// </summary>
	public Action Add(Action action, string tag = null, bool isDisableEvent = false)
	{
		Func<bool> isOpen = NewGate();
		return () =>
		{
			if (!isOpen())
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
		Func<bool> isOpen = NewGate();
		return (T arg) =>
		{
			if (isOpen())
			{
				action(arg);
			}
		};
	}

	public Action<T1, T2> Add<T1, T2>(Action<T1, T2> action)
	{
		Func<bool> isOpen = NewGate();
		return (T1 arg1, T2 arg2) =>
		{
			if (isOpen())
			{
				action(arg1, arg2);
			}
		};
	}
}
