using UnityEngine;
public class UserNameScript : CustomTimeRefreshScript
{
    private UILabel tvLabel;

    private void Awake()
    {
        tvLabel = GetComponent<UILabel>();
        tvLabel.text = string.Empty;
        forceUpdate();
    }

    /// <summary>
    /// Shows the name only while the player is connected, otherwise clears it; does nothing until
    /// Game exists.
    /// </summary>
    public override void customUpdate()
    {
        if (Game.get() == null)
        {
            return;
        }

        if (TORVORO.instance().isPlayerConnected())
        {
            tvLabel.text = string.Empty + Game.get().getUsername();
        }
        else
        {
            tvLabel.text = string.Empty;
        }
    }
}
