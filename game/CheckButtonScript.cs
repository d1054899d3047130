using UnityEngine;

/// <summary>
/// Shows exactly one of two sprites, btnEnable or btnDisable; both must be assigned in the
/// inspector, as neither is null-checked.
/// </summary>
public class CheckButtonScript : MonoBehaviour {

    public UISprite btnEnable;
    public UISprite btnDisable;
    private bool btnState = true;
    // Use this for initialization
    void Awake () {
        updateButtonState(btnState);
    }

    /**
	* update button state. Enable or disable
	* @param state Button State
	*/
    public void updateButtonState(bool state) {
        if (state) {
            btnEnable.gameObject.SetActive(true);
            btnDisable.gameObject.SetActive(false);
        } else {
            btnEnable.gameObject.SetActive(false);
            btnDisable.gameObject.SetActive(true);
        }
    }
}
