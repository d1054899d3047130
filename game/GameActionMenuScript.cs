using UnityEngine;

public class GameActionMenuScript : MonoBehaviour
{

    public ActionButtonScript[] actionButtons;

    public void onGoAction(int actionNumber)
    {
        // Only indices 0 to 2 reach the array; any other index, or a missing array, is ignored.
        if (actionButtons == null || actionNumber < 0 || actionNumber > 2)
        {
            return;
        }
        actionButtons[actionNumber].onRunAction();
    }
}
