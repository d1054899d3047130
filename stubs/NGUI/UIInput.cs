// Stand-in for NGUI's UIInput (NGUI library; not rebuilt): an input field holding its text value.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	[SerializeField] protected string mValue = "";

	public string value
	{
		get { return mValue; }
		set { mValue = value ?? ""; }
	}
}
