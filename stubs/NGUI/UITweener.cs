// Stand-in for NGUI's UITweener (NGUI library; not rebuilt): base of the tweens; each frame moves its factor by the frame time over duration, applies the eased value, and at the end of a Once tween disables itself and runs onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
		BounceIn,
		BounceOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	// The tween whose onFinished delegates are running.
	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[SerializeField] protected float mFactor;
	[SerializeField] protected bool mForward = true;
	protected bool mStarted;
	protected float mDelayLeft;

	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = Clamp01(value); }
	}

	public bool isForward
	{
		get { return mForward; }
	}

	protected void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= dt;
			return;
		}
		float step = duration > 0f ? dt / duration : 2f;
		mFactor += mForward ? step : -step;
		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f)
				mFactor -= (float)Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = Clamp01(2f - mFactor);
				mForward = !mForward;
			}
			else if (mFactor < 0f)
			{
				mFactor = Clamp01(-mFactor);
				mForward = !mForward;
			}
		}
		if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (current != this)
			{
				UITweener before = current;
				current = this;
				try
				{
					EventDelegate.Execute(onFinished);
				}
				finally
				{
					current = before;
				}
			}
		}
		else
			Sample(mFactor, false);
	}

	public void AddOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Add(onFinished, del);
	}

	public void AddOnFinished(EventDelegate del)
	{
		EventDelegate.Add(onFinished, del);
	}

	// Starts (or turns round) the tween; it moves from the current factor on the next frames.
	public void Play(bool forward)
	{
		mForward = forward;
		if (!enabled)
		{
			enabled = true;
			mStarted = false;
		}
	}

	public void PlayForward()
	{
		Play(true);
	}

	// Back to the start of the current direction (factor 0 forward, 1 reverse), applied at once.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}

	// Applies the value at factor (0..1) with the easing of method.
	public void Sample(float factor, bool isFinished)
	{
		float val = Clamp01(factor);
		switch (method)
		{
			case Method.EaseIn:
				val = 1f - (float)Math.Cos(val * Math.PI * 0.5);
				break;
			case Method.EaseOut:
				val = (float)Math.Sin(val * Math.PI * 0.5);
				break;
			case Method.EaseInOut:
				val = (float)(0.5 - 0.5 * Math.Cos(val * Math.PI));
				break;
			case Method.BounceIn:
				val = 1f - Bounce(1f - val);
				break;
			case Method.BounceOut:
				val = Bounce(val);
				break;
		}
		OnUpdate(val, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Falls to 1 with three shrinking rebounds.
	static float Bounce(float x)
	{
		if (x < 1f / 2.75f)
			return 7.5625f * x * x;
		if (x < 2f / 2.75f)
		{
			x -= 1.5f / 2.75f;
			return 7.5625f * x * x + 0.75f;
		}
		if (x < 2.5f / 2.75f)
		{
			x -= 2.25f / 2.75f;
			return 7.5625f * x * x + 0.9375f;
		}
		x -= 2.625f / 2.75f;
		return 7.5625f * x * x + 0.984375f;
	}

	protected static float Clamp01(float v)
	{
		return v < 0f ? 0f : (v > 1f ? 1f : v);
	}

	protected static float Lerp(float a, float b, float f)
	{
		return a + (b - a) * f;
	}

	// The tween of type T on go (added if missing), set to play forward once over duration from the start.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mForward = true;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}

	// For the Begin factories: a duration of zero or less applies the target at once and stops.
	protected void FinishAtOnceIfNoDuration()
	{
		if (duration > 0f)
			return;
		mFactor = 1f;
		Sample(1f, true);
		enabled = false;
	}
}
