/*
 * Enables or greys out the button on this object according to connectivity, checked on each
 * customUpdate. With onlyInternet an internet connection is enough; otherwise the player must also
 * be connected. The visual state and the UIButton component switch together.
 */
using UnityEngine;

public class InternetButtonCheckerScript : CustomTimeRefreshScript
{
    UIButton btnInside;
    public bool onlyInternet = false;

    // Use this for initialization
    private void Start()
    {
        btnInside = GetComponent<UIButton>();
    }

    public override void customUpdate()
    {
        if (btnInside == null)
        {
            // Either Start has not run yet or no UIButton is attached, so there is nothing to
            // update.
            return;
        }
        if (Game.get() == null)
        {
            return;
        }
        if (onlyInternet)
        {
            if (TORVOROConst.isInternetConnection)
            {
                btnInside.SetState(UIButtonColor.State.Normal, true);
                btnInside.enabled = true;
                return;
            }
            else
            {
                btnInside.SetState(UIButtonColor.State.Disabled, true);
                btnInside.enabled = false;
                return;
            }
        }
        else
        {
            // Both conditions must hold; if either one is missing, the button is disabled.
            if (TORVOROConst.isInternetConnection && Game.get().isPlayerConnected())
            {
                btnInside.SetState(UIButtonColor.State.Normal, true);
                btnInside.enabled = true;
                return;
            }
            else
            {
                btnInside.SetState(UIButtonColor.State.Disabled, true);
                btnInside.enabled = false;
                return;
            }
        }
    }
}
