using UnityEngine;

/// <summary>
/// A tab button showing one of two objects for selected or not. Presses report its index to the tab
/// bar delegate, which sets the visuals through selectButton or deselectButton.
/// </summary>
public class TORVOROTabButtonScript : MonoBehaviour {
	public GameObject btnEnable;
	public GameObject btnDisable;

	//----------------------------------------------
	// PRIVATE MEMBERS
	//----------------------------------------------
	OnTabBarChanged tabBarDelegate;
	int btnId;
	bool btnState = true;

	//----------------------------------------------
	// PUBLIC METHODS
	//----------------------------------------------
	public void initAsTabButton(int id, bool startState, OnTabBarChanged del) {
		this.btnId = id;
		this.tabBarDelegate = del;
		this.btnState = startState;

		updateButtonState (btnState);
	}

	//----------------------------------------------
	// PRIVATE METHODS
	//----------------------------------------------
	private void updateButtonState(bool state) {
		if (state) {
			btnEnable.gameObject.SetActive (true);
			btnDisable.gameObject.SetActive (false);
		} else {
			btnEnable.gameObject.SetActive (false);
			btnDisable.gameObject.SetActive (true);
		}
	}

	//----------------------------------------------
	// PUBLIC METHODS
	//----------------------------------------------
	public void selectButton() {
		btnState = true;
		updateButtonState (btnState);
	}
	public void deselectButton() {
		btnState = false;
		updateButtonState (btnState);
	}
	
	/// <summary>
	/// Presses on the selected tab are ignored. When wired to a tab bar, the delegate updates the
	/// visuals through selectTab; without one, the button toggles its own visuals.
	/// </summary>
	public void changeButtonState() {
		if (btnState) {
			return;
		}

		TORVOROFactorySound.Instance().playChangeTab();

		btnState = !btnState;
		if (tabBarDelegate != null) {
			tabBarDelegate(btnId, btnState);
		} else {
			updateButtonState (btnState);
		}
	}
}
