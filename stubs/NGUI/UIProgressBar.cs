// Stand-in for NGUI's UIProgressBar (NGUI library; not rebuilt): holds the bar's value, clamped to 0..1; nothing is drawn.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}
