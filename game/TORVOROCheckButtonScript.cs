/*
 * Toggles between an enabled and a disabled sprite object for an on/off state; Awake shows the
 * default on state.
 */
using UnityEngine;

public class TORVOROCheckButtonScript : MonoBehaviour {
	public UISprite btnEnable;
	public UISprite btnDisable;
	bool btnState = true;

	//----------------------------------------------
	// UNITY DELEGATE METHODS
	//----------------------------------------------
	void Awake () {
		updateButtonState (btnState);
	}
	
	//----------------------------------------------
	// PUBLIC METHODS
	//----------------------------------------------
	public void updateButtonState(bool state) {
		// Exactly one of the two sprite objects is active after each call.
		if (state) {
			btnEnable.gameObject.SetActive (true);
			btnDisable.gameObject.SetActive (false);
		} else {
			btnEnable.gameObject.SetActive (false);
			btnDisable.gameObject.SetActive (true);
		}
	}
}
