// Stand-in for NGUI's UIScrollView (NGUI library; not rebuilt): scrolling moves the object (and so its panel) by local offsets; ResetPosition goes back to where it started. Nothing is clipped.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	protected UIPanel mPanel;
	protected Vector3 mStartPosition;
	protected bool mStartKnown;

	// The UIPanel on the same object, added if it has none.
	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
			{
				mPanel = GetComponent<UIPanel>();
				if (mPanel == null)
					mPanel = gameObject.AddComponent<UIPanel>();
			}
			return mPanel;
		}
	}

	protected void Awake()
	{
		RememberStart();
	}

	protected void RememberStart()
	{
		if (mStartKnown)
			return;
		mStartPosition = transform.localPosition;
		mStartKnown = true;
	}

	public void ResetPosition()
	{
		RememberStart();
		transform.localPosition = mStartPosition;
	}

	public void MoveRelative(Vector3 relative)
	{
		RememberStart();
		transform.localPosition = transform.localPosition + relative;
	}

	// Headless the UI has no scaling between world and local space, so the offset is applied as it is.
	public void MoveAbsolute(Vector3 absolute)
	{
		MoveRelative(absolute);
	}

	// No scroll bars or clipping to bring up to date.
	public void UpdatePosition()
	{
	}
}
