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
    /// DigGame exists.
    /// </summary>
    public override void customUpdate()
    {
        if (DigGame.get() == null)
        {
            return;
        }

        if (TORVORO.instance().isPlayerConnected())
        {
            tvLabel.text = string.Empty + DigGame.get().getUsername();
        }
        else
        {
            tvLabel.text = string.Empty;
        }
    }
}
