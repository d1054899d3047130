using UnityEngine;

public class ChoosePlayerForLevelScript : MonoBehaviour {

    public UISprite diggerSprite;

    /// <summary>
    /// Skipped when there is no player, for example outside a level.
    /// </summary>
    public void onUpdateDigger()
    {
        if (InGameController.getPlayer() == null)
        {
            return;
        }
        diggerSprite.spriteName = "digger_" + InGameController.getPlayer().getActivePlayerLevel();
    }

}
