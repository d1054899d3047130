// Stand-in for NGUI's UIButton (NGUI library; not rebuilt): runs its onClick delegates on NGUI's OnClick message while enabled; OnPress shows the pressed state.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	// Enabled when the component is enabled and its collider (if it has one) is enabled.
	public bool isEnabled
	{
		get
		{
			if (!enabled)
				return false;
			Collider col = GetComponent<Collider>();
			if (col != null)
				return col.enabled;
			Collider2D col2 = GetComponent<Collider2D>();
			if (col2 != null)
				return col2.enabled;
			return true;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			Collider2D col2 = GetComponent<Collider2D>();
			if (col != null)
				col.enabled = value;
			else if (col2 != null)
				col2.enabled = value;
			else
				enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	protected void OnClick()
	{
		if (current != null || !isEnabled)
			return;
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
		}
		finally
		{
			current = null;
		}
	}

	protected void OnPress(bool isPressed)
	{
		if (!isEnabled || mState == State.Disabled)
			return;
		SetState(isPressed ? State.Pressed : State.Normal, false);
	}
}
