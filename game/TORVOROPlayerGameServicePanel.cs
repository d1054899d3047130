/*
 * Panel that shows the signed-in game service player's name and photo when connected, or a
 * disconnected view otherwise. While active, it re-runs onShowUpdate five times a second.
 */
using UnityEngine;
using SA.Common.Pattern;

public class TORVOROPlayerGameServicePanel : TORVOROCustomTimeRefreshGUIScript
{
    public UI2DSprite ivPlayerImage;
    public UILabel tvPlayerName;
    public UILabel tvConnState;

    public GameObject viewConnected;
    public GameObject viewDisconnected;

    private bool alreadyCreated = false;

    /// <summary>
    /// Both views start hidden until the first refresh picks one.
    /// </summary>
    void Awake()
    {
        if (viewConnected != null)
            viewConnected.SetActive(false);
        if (viewDisconnected != null)
            viewDisconnected.SetActive(false);
        updateNumberPerSecond = 5f;
    }

    public override void customUpdate()
    {
        onShowUpdate();
    }

    public override void onShowUpdate()
    {
        if (tvConnState != null)
            tvConnState.text = TORVORO.instance().getConnectionState().ToString();
        if (TORVORO.instance().isPlayerConnected())
            onShowConnectedView();
        else
            onShowDisconnectedView();
    }

    public virtual void onShowDisconnectedView()
    {
        if (viewConnected != null)
            viewConnected.SetActive(false);
        if (viewDisconnected != null)
            viewDisconnected.SetActive(true);
        // Clearing the flag makes the photo sprite be rebuilt on the next connected refresh.
        alreadyCreated = false;
    }

    public virtual void onShowConnectedView()
    {
        if (viewConnected != null)
            viewConnected.SetActive(true);
        if (viewDisconnected != null)
            viewDisconnected.SetActive(false);
        try
        {
            tvPlayerName.text = TORVORO.instance().getUsername();
            // The name refreshes every time, but the sprite is built once per connection. While no
            // small photo is available, later refreshes try again.
            if (alreadyCreated)
                return;
            if (Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto == null)
                return;
            ivPlayerImage.sprite2D = Sprite.Create(Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto, new Rect(0, 0, Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto.width, Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto.height), new Vector2(0.5f, 0.5f));
            alreadyCreated = true;
        }
        catch (System.Exception e)
        {
            // Exceptions, such as from an unassigned label, are logged so the periodic refresh
            // keeps running.
            Debug.LogException(e);
        }
    }
}
