/*
 * Drives a two-state button tied to one setting, chosen by buttonType. The state is read from the
 * game config or the game object when the component wakes, and it is shown by activating btnEnable
 * or btnDisable. Each click flips the state, writes the new value back, stops or restarts audio
 * where that applies, then saves the config. Subclasses supply the custom state through the two
 * virtual hooks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DiggerToogleBtn : MonoBehaviour
{
    public TORVOROButtonToogleType buttonType;
    public GameObject btnEnable;
    public GameObject btnDisable;
    bool btnState = true;
    void Awake()
    {
        UIButton btnScript = GetComponent<UIButton>();
        // NGUI finds the handler by this method-name string, so renaming changeButtonState breaks
        // the click.
        btnScript.onClick.Add(new EventDelegate(this, "changeButtonState"));
        // Calling Start here shows the right state before the first frame; Unity still calls Start
        // itself later, and that call reads the setting again.
        Start();
    }
    void Start()
    {
        if (buttonType == TORVOROButtonToogleType.soundButton)
        {
            btnState = Game.config().isSound;
        }
        else if (buttonType == TORVOROButtonToogleType.musicButton)
        {
            btnState = Game.config().isMusic;
        }
        else if (buttonType == TORVOROButtonToogleType.customButton)
        {
            btnState = getCustomState();
        }
        else if (buttonType == TORVOROButtonToogleType.notificationButton)
        {
            btnState = Game.get().areNotificationEnabled;
        }
        updateButtonState(btnState);
    }
    /** update button state + own state change */
    void updateButtonState(bool state)
    {
        if (state)
        {
            if (btnEnable != null)
            {
                btnEnable.gameObject.SetActive(true);
            }
            // btnEnable may be left unset, but btnDisable is always used.
            btnDisable.gameObject.SetActive(false);
        }
        else
        {
            if (btnEnable != null)
            {
                btnEnable.gameObject.SetActive(false);
            }
            btnDisable.gameObject.SetActive(true);
        }
    }
    public void changeButtonState()
    {
        btnState = !btnState;
        if (buttonType == TORVOROButtonToogleType.soundButton)
        {
            Game.config().isSound = btnState;
            if (!btnState)
            {
                FactorySoundManager.factory().stopAllSounds();
            }
        }
        else if (buttonType == TORVOROButtonToogleType.musicButton)
        {
            Game.config().isMusic = btnState;
            if (btnState)
            {
                // Music restarts for the build index of the current scene.
                FactorySoundManager.factory().updateMusic(SceneManager.GetActiveScene().buildIndex);
            }
            else
            {
                FactorySoundManager.factory().stopMusic();
            }
        }
        else if (buttonType == TORVOROButtonToogleType.vibrateButton)
        {
        }
        else if (buttonType == TORVOROButtonToogleType.customButton)
        {
            updateCustomState(btnState);
        }
        else if (buttonType == TORVOROButtonToogleType.notificationButton)
        {
            Game.get().areNotificationEnabled = btnState;
        }
        updateButtonState(btnState);
        // The config is saved on every click, whatever the button type.
        Game.get().saveConfig();
    }
    protected virtual bool getCustomState()
    {
        // Base default: a custom button starts in the off state.
        return false;
    }

    protected virtual void updateCustomState(bool newValue)
    {
    }
}
