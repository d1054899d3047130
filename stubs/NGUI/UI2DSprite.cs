// Stand-in for NGUI's UI2DSprite (NGUI library; not rebuilt): a widget holding the Unity sprite it shows.
using UnityEngine;

public class UI2DSprite : UIWidget
{
	[SerializeField] protected Sprite mSprite;

	public Sprite sprite2D
	{
		get { return mSprite; }
		set { mSprite = value; }
	}
}
