// Stand-in for NGUI's UITexture (NGUI library; not rebuilt): a widget holding the texture it shows.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] protected Texture mTexture;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}
}
