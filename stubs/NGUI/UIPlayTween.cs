// Stand-in for NGUI's UIPlayTween (NGUI library; not rebuilt): plays the tweens of its target object (its own object when none is set).
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public bool resetOnPlay;

	// A tween that has stopped (finished) starts again from its beginning.
	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		foreach (UITweener tw in go.GetComponents<UITweener>())
		{
			if (tw.tweenGroup != tweenGroup)
				continue;
			bool reset = resetOnPlay || !tw.enabled;
			tw.Play(forward);
			if (reset)
				tw.ResetToBeginning();
		}
	}
}
