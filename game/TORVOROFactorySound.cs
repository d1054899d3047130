using UnityEngine;
using DarkTonic.MasterAudio;
/*
*  Class to handle music or sound. It should be one per scene.
*  It's designed to use MasterAudio plugin - https://www.assetstore.unity3d.com/en/#!/content/11115
*
*/
public abstract class TORVOROFactorySound : MonoBehaviour {
    protected static TORVOROFactorySound instance = null;
    protected string singletonName = "TORVOROFactorySound";

    protected virtual void onAwake() {
    }
    public abstract void playClickButton();
    public abstract void playCloseButton();
    public abstract void playChangeTab();

    /// <summary>
    /// Nothing plays while Game's sound flag is off.
    /// </summary>
    protected void playSound(string busName) {
        if (!Game.config().isSound) {
            return;
        }
        MasterAudio.PlaySound(busName);
    }

    /// <summary>
    /// Music goes through PlaySound as well, but it is gated by the music flag instead.
    /// </summary>
    protected void playMusic(string busName) {
        if (!Game.config().isMusic) {
            return;
        }
        MasterAudio.PlaySound(busName);
    }
    public static TORVOROFactorySound Instance() {
        return instance;
    }

    /// <summary>
    /// The first instance wins, and later copies are destroyed before onAwake runs.
    /// </summary>
    private void Awake() {
        if (instance == null) {
            instance = this;
            TORVOROBaseAbstract.d("====== Creating " + this.GetType().Name + " instance =====");
        }
        else if (instance != this) {
            Destroy(gameObject);
            return;
        }
        onAwake();
        DontDestroyOnLoad(gameObject);
    }
}
