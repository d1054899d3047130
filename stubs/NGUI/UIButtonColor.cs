// Stand-in for NGUI's UIButtonColor (NGUI library; not rebuilt): keeps a button's state and puts the colour for that state on the target's widget at once.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	public GameObject tweenTarget;
	public Color hover = new Color(0.88f, 0.78f, 0.59f, 1f);
	public Color pressed = new Color(0.72f, 0.64f, 0.48f, 1f);
	public Color disabledColor = Color.grey;

	[SerializeField] protected Color mDefaultColor = Color.white;
	[SerializeField] protected bool mDefaultColorSet;
	[SerializeField] protected State mState = State.Normal;

	// The colour of the Normal state; until set it is the widget's own colour.
	public Color defaultColor
	{
		get
		{
			if (!mDefaultColorSet)
			{
				UIWidget w = targetWidget;
				if (w != null)
					mDefaultColor = w.color;
				mDefaultColorSet = true;
			}
			return mDefaultColor;
		}
		set
		{
			mDefaultColor = value;
			mDefaultColorSet = true;
		}
	}

	public State state
	{
		get { return mState; }
		set { SetState(value, false); }
	}

	protected UIWidget targetWidget
	{
		get
		{
			GameObject go = tweenTarget != null ? tweenTarget : gameObject;
			return go.GetComponent<UIWidget>();
		}
	}

	// Nothing fades headless, so instant or not the colour is set at once.
	public virtual void SetState(State state, bool instant)
	{
		Color c = defaultColor;
		mState = state;
		if (state == State.Hover)
			c = hover;
		else if (state == State.Pressed)
			c = pressed;
		else if (state == State.Disabled)
			c = disabledColor;
		UIWidget w = targetWidget;
		if (w != null)
			w.color = c;
	}
}
