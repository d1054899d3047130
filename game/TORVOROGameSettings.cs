using UnityEngine;

public class TORVOROGameSettings : MonoBehaviour
{
    public bool isRelease;
    public bool enableDataChecking;
    public short saveVersion = 1;
    public short waitingTimeInLogoAfterInit = 2000;
    public long timeBetweenAdsInMs = 3000;

    /// <summary>
    /// Copies inspector values into the static TORVOROConst in Awake, so they are set before any
    /// Start runs in the scene.
    /// </summary>
    private void Awake()
    {
        TORVOROBaseAbstract.d("INIT TORVORO GAME SETTINGS");
        TORVOROConst.isRelease = this.isRelease;
        TORVOROConst.saveVersion = this.saveVersion;
        TORVOROConst.waitingTimeInLogoAfterInit = this.waitingTimeInLogoAfterInit;
        TORVOROConst.enableDataChecking = this.enableDataChecking;
        TORVOROConst.timeBetweenAdsInMs = this.timeBetweenAdsInMs;
        TORVOROConst.gameSessionToNextAds = 0;//start in 0 to show first ad

        // Subclass hook, called only after the globals above are set.
        onAwake();
    }

    protected virtual void onAwake()
    {
        
    }
}
