using UnityEngine;

/// <summary>
/// The tutorial toggle methods have empty bodies, so this component changes no state.
/// </summary>
public class ButtonTutorialScript : MonoBehaviour {

    public GameObject icoEnable;
    public GameObject icoDisable;
	
    void Awake()
    {
        checkState();
    }

    private void checkState()
    {
    }

    public void onChangeTutorialState()
    {
    }

	public void updateButtonState()
    {
    }


}
