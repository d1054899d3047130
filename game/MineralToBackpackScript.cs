/*
 * Flies a sprite from the world origin to the backpack button. playAnim captures the button
 * position, moves this object to the origin, and after a short delay tweens it there linearly over
 * 0.7 seconds, ignoring time scale.
 */
using UnityEngine;

public class MineralToBackpackScript : MonoBehaviour {

    public UI2DSprite sprite;

    public void playAnim() {
        Vector3 btnPos = GameController.getMainUI().btnBackpack.transform.position;
        transform.position = Vector3.zero;
        TORVOROThread.onPostStart(this, 10, () => {

            iTween.MoveTo(this.gameObject, iTween.Hash("position", btnPos,
                                                                   "time", 0.7f,
                                                                   "easetype", "linear",
                                                                   "ignoretimescale", true,
                                                                   "islocal", false,
                                                                   "oncomplete", "tweenCompleteMineral"
                                                                   ));
        });
    }

    /// <summary>
    /// iTween calls this through the "oncomplete" string, so renaming it breaks the callback. It
    /// hides the object and resets it to the origin for the next use.
    /// </summary>
    private void tweenCompleteMineral() {
        this.gameObject.SetActive(false);

        transform.position = Vector3.zero;
    }
}
