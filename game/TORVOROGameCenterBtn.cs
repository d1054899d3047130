/*
 * Shows the game service connection state on a label, refreshed five times a second, and a click
 * toggles connecting or disconnecting.
 */
using UnityEngine;
using SA.Common.Pattern;

public class TORVOROGameCenterBtn : TORVOROCustomTimeRefreshScript
{
    public UILabel lState;

    void Awake()
    {
        updateNumberPerSecond = 5f;
    }

    public override void customUpdate()
    {
        // The checks run in priority order: no internet beats connecting, which beats the
        // connected flag, and anything else reads as disconnected.
        if (!TORVOROConst.isInternetConnection)
        {
            lState.text = "No internet connection";
            return;
        }
        if (Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTING)
        {
            lState.text = "Connecting...";
            return;
        }
        if (Singleton<UM_GameServiceManager>.Instance.IsConnected)
        {
            lState.text = "Connected";
            return;
        }
        lState.text = "Disconnected";
    }

    public void onClickedButton()
    {
        if (!TORVOROConst.isInternetConnection)
        {
            lState.text = "No internet connection";
            return;
        }
        // A click during a connection attempt is ignored instead of starting another.
        if (Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTING)
            return;
        if (!Singleton<UM_GameServiceManager>.Instance.IsConnected)
            Singleton<UM_GameServiceManager>.Instance.Connect();
        else
            Singleton<UM_GameServiceManager>.Instance.Disconnect();
    }
}
