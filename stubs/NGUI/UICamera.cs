// Stand-in for NGUI's UICamera (NGUI library; not rebuilt): the input scheme, plus host-facing helpers that deliver a tap or a press to an object as NGUI's messages.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ControlScheme
	{
		Mouse,
		Touch,
		Controller,
	}

	public static ControlScheme currentScheme = ControlScheme.Touch;

	// Nothing hovers on a touch screen.
	public static bool IsHighlighted(GameObject go)
	{
		return false;
	}

	// Host-facing: a tap on go, sent as NGUI sends it: OnPress(true), OnPress(false), OnClick.
	// Does nothing when go is missing or not active in the hierarchy.
	public static void simulateClick(GameObject go)
	{
		if (go == null || !go.activeInHierarchy)
			return;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		if (go == null || !go.activeInHierarchy)
			return;
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		if (go == null || !go.activeInHierarchy)
			return;
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	// Host-facing: holds (pressed true) or releases (false) go, sent as NGUI's OnPress message.
	public static void simulatePress(GameObject go, bool pressed)
	{
		if (go == null || !go.activeInHierarchy)
			return;
		go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
	}
}
