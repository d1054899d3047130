// Stand-in for NGUI's UILabel (NGUI library; not rebuilt): a widget holding its text; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Crispness
	{
		Never,
		OnDesktop,
		Always,
	}

	[SerializeField] protected string mText = "";
	public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	// There is no glyph layout to prepare headless.
	public void UpdateNGUIText()
	{
	}
}
