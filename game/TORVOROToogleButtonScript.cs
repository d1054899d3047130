/*
 * An on/off button bound to one setting chosen by buttonType: sound, music, vibration, or a custom
 * value through the overridable get/update methods. Awake registers the click handler and shows
 * the stored state. Each click flips the state, writes the setting, starts or stops audio where
 * needed, updates the visuals and saves the config.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TORVOROToogleButtonScript : MonoBehaviour {
	public TORVOROButtonToogleType buttonType;
	public GameObject btnEnable;
	public GameObject btnDisable;
	bool btnState = true;

	//----------------------------------------------
	// UNITY DELEGATE METHODS
	//----------------------------------------------
	void Awake () {
		UIButton btn = GetComponent<UIButton>();
		btn.onClick.Add (new EventDelegate (this, "changeButtonState"));

		// Calling Start here shows the stored state from Awake on; Unity still calls Start later,
		// which reads the setting again.
		Start ();
	}

	private void Start () {
		// Without a config, btnState stays at its default true and the visuals are not updated.
		if (TORVORO.conf () == null) {
			return;
		}
		
		if (this.buttonType == TORVOROButtonToogleType.soundButton) {
			btnState = Game.config ().isSound;
		} else if (this.buttonType == TORVOROButtonToogleType.musicButton) {
			btnState = Game.config ().isMusic;
		} else if (this.buttonType == TORVOROButtonToogleType.vibrateButton) {
			btnState = TORVORO.conf ().isVibrate;
		} else if (this.buttonType == TORVOROButtonToogleType.customButton) {
			btnState = getCustomState ();
		}

		updateButtonState (btnState);
	}

	//----------------------------------------------
	// PRIVATE METHODS
	//----------------------------------------------
	private void updateButtonState(bool state) {
		if (state) {
			// btnEnable may be left unset, but btnDisable is always toggled.
			if (btnEnable != null) {
				btnEnable.gameObject.SetActive (true);
			}
			btnDisable.gameObject.SetActive (false);
		} else {
			if (btnEnable != null) {
				btnEnable.gameObject.SetActive (false);
			}
			btnDisable.gameObject.SetActive (true);
		}
	}

	//----------------------------------------------
	// PUBLIC METHODS
	//----------------------------------------------
	public void changeButtonState() {
		btnState = !btnState;

		if (buttonType == TORVOROButtonToogleType.soundButton) {
			Game.config().isSound = btnState;
			// Turning sound off stops the sounds already playing; turning music on restarts the
			// music for the active scene's build index.
			if (!btnState) {
				FactorySoundManager.factory().stopAllSounds();
			}
		} else if (buttonType == TORVOROButtonToogleType.musicButton) {
			Game.config().isMusic = btnState;
			if (btnState) {
				FactorySoundManager.factory().updateMusic(SceneManager.GetActiveScene().buildIndex);
			} else {
				FactorySoundManager.factory().stopMusic();
			}
		} else if (buttonType == TORVOROButtonToogleType.vibrateButton) {
			TORVORO.conf().isVibrate = btnState;
		} else if (buttonType == TORVOROButtonToogleType.customButton) {
			updateCustomState (btnState);
		}

		updateButtonState (btnState);
		// Every click saves the config, including custom toggles.
		TORVORO.instance().saveConfig();
	}

	protected virtual bool getCustomState () {
		return false;
	}
	protected virtual void updateCustomState(bool newValue) {}
}
