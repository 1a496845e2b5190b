// Stand-in for NGUI's tweens (UITweener, TweenAlpha, TweenScale, TweenPosition, TweenWidth): an enabled tween runs over
// delay + duration seconds of loop time, sets its value each frame, then disables itself and runs onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	static readonly HashSet<UITweener> running = new HashSet<UITweener>();

	public Method method;
	public float delay;
	public float duration = 1f;
	/// <summary>
	/// Never read here: timing always follows Time.time and Time.deltaTime, whereas in NGUI a true
	/// value runs the tween on real time, untouched by Time.timeScale.
	/// </summary>
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float factor;
	bool forward = true;
	bool started;
	float startTime;

	static UITweener()
	{
		Host.pendingChecks.Add(() => running.Count > 0);
		Host.onReset += running.Clear;
	}

	public float tweenFactor
	{
		get { return factor; }
		set
		{
			factor = Mathf.Clamp01(value);
			Sample();
		}
	}

	void OnEnable() { running.Add(this); }

	void OnDisable() { running.Remove(this); }

	void Update()
	{
		if (!started)
		{
			started = true;
			startTime = Time.time + delay;
		}
		if (Time.time < startTime) return;
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Sample();
		if (forward ? factor >= 1f : factor <= 0f)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	/// <summary>Back to the start of the current direction; the delay applies again.</summary>
	public void ResetToBeginning()
	{
		started = false;
		tweenFactor = forward ? 0f : 1f;
	}

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

	void Sample()
	{
		float f = factor;
		if (method == Method.EaseIn) f = 1f - (float)Math.Sin(0.5 * Math.PI * (1f - f));
		else if (method == Method.EaseOut) f = (float)Math.Sin(0.5 * Math.PI * f);
		else if (method == Method.EaseInOut) f = f - (float)(Math.Sin(2 * Math.PI * f) / (2 * Math.PI));
		OnUpdate(f);
	}

	protected abstract void OnUpdate(float f);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float f)
	{
		var rect = GetComponent<UIRect>();
		if (rect != null) rect.alpha = Mathf.Lerp(from, to, f);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenWidth : UITweener
{
	public int from = 100;
	public int to = 100;

	protected override void OnUpdate(float f)
	{
		var widget = GetComponent<UIWidget>();
		if (widget != null) widget.width = Mathf.RoundToInt(Mathf.Lerp(from, to, f));
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}
