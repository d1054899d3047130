/*
 * Animates a UILabel counting from actualValue toward a target. updateValue moves the target by a
 * difference and splits the gap into needRefreshToEnd equal steps. LateUpdate then adds one step
 * per frame until the value reaches or passes the target and snaps to it. The displayed text is
 * truncated to an int.
 */
using SA.Common.Pattern;

using System;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TORVOROCounterLabel : MonoBehaviour {
	public float actualValue;
	public float needRefreshToEnd = 30f;
	protected float oneTimeUpdate;

	protected UILabel labelNormal;

	protected float toAdd;
	protected float endValue;
	protected bool isAdding = true;
	protected volatile bool canCount;

	private void Awake () {
		labelNormal = GetComponent<UILabel>();
		labelNormal.text = string.Empty + actualValue;
		endValue = actualValue;
	}

	void LateUpdate () {
		if (!canCount) {
			return;
		}

		// toAdd is zero when idle, after clear, or when the target equals the current value.
		if (toAdd.Equals(0f)) {
			return;
		}

		// A negative value snaps straight to the target, which updateValue keeps at 0 or above.
		if (actualValue < 0f) {
			clear ();
			setNewValue ();
			return;
		}

		if (isAdding) {
			// The end check compares absolute values in the direction of travel, so an overshoot
			// from the last step is caught and snapped to endValue.
			if (Mathf.Abs(actualValue) >= Mathf.Abs(endValue)) {
				clear ();
				setNewValue ();
				return;
			}
		} else {
			if (Mathf.Abs(actualValue) <= Mathf.Abs(endValue)) {
				clear ();
				setNewValue ();
				return;
			}
		}
		actualValue += oneTimeUpdate;
		setNewValue ();
	}

	public virtual void updateValue(float difference) {
		canCount = false;
		endValue += difference;

		// Targets are clamped at 0, so a large removal counts down to 0 rather than below.
		if (endValue < 0f) {
			endValue = 0f;
		}

		if (endValue < actualValue) {
			isAdding = false;
			toAdd = (actualValue - endValue) * -1;
		} else {
			isAdding = true;
			toAdd = endValue - actualValue;
		}

		// Example: actual 100, updateValue(120) gives endValue 220, toAdd 120 and a step of 4 per
		// frame with 30 steps, reaching 220 after about 30 frames.
		oneTimeUpdate = toAdd / needRefreshToEnd;
		canCount = true;
	}

	//----------------------------------------------
	// PRIVATE METHODS
	//----------------------------------------------
	private void clear() {
		toAdd = 0f;
		actualValue = endValue;
		oneTimeUpdate = 0;
	}
		
	//----------------------------------------------
	// VIRTUAL METHODS
	//----------------------------------------------
	public virtual void setNewValue () {
		labelNormal.text = string.Empty + ((int)actualValue);
	}

	//----------------------------------------------
	// TEST METHODS
	//----------------------------------------------
	public void testAdding () {
		updateValue (120);
	}
	
	public void testRemoving () {
		updateValue (-300);
	}
}
