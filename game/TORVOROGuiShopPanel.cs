using UnityEngine;

/// <summary>
/// Shop panel that starts a background connectivity check every time it is shown.
/// </summary>
public class TORVOROGuiShopPanel : TORVOROGuiPanelInterface
{
    public override void onShowUpdate()
    {
        if (!TORVOROConst.isInternetConnection)
        {
            checkInternetForShop();
            return;
        }
        checkInternetForShop();
    }

    public void checkInternetForShop()
    {
        if (TORVORO.instance() == null)
            return;
        // The check runs through TORVOROThread, so the UI does not wait on the network. The completion
        // callback does nothing.
        TORVOROThread.onStart(TORVORO.instance(), delegate 
        {
            TORVORODataRequestUtils.checkInternetConnection();
        }, delegate 
        {
        });
    }
}
