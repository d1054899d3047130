using UnityEngine;

/// <summary>
/// One on-screen arrow of DiggerInputManager. NGUI's OnPress message holds it down and lets it go.
/// </summary>
public class ArrowMoveController : MonoBehaviour
{
	public bool isPressed;

	/// <summary>
	/// The arrows are digital: a held arrow gives full strength.
	/// </summary>
	public float pressedValue = 1f;

	private void OnPress(bool pressed)
	{
		isPressed = pressed;
	}

	public float getPressedValue()
	{
		return isPressed ? pressedValue : 0f;
	}

	public void onReleaseMove()
	{
		isPressed = false;
	}
}
