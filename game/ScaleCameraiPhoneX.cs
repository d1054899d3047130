/*
 * Holds offset and side settings for a required UIWidget; it defines no behaviour.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class ScaleCameraiPhoneX : MonoBehaviour {

	//Scaling variables
	private UIWidget iphoneAnchor;
	private int top;
	private int bottom;
	private int left;
	public int verticalOffset = 20;

	public bool isLeft;
	public bool isRight;
}
