// Stand-in for NGUI's UISprite (NGUI library; not rebuilt): a widget holding the name of its atlas sprite and its fill amount.
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField] protected string mSpriteName;
	[SerializeField] protected float mFillAmount = 1f;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	// Clamped to 0..1 as NGUI does.
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}
