/*
 * Stone visuals for the timed falling cycle. At idle the stone shows without a collider, shaking
 * plays "Shake", and falling enables the collider and plays "FallDown". When the fall finishes,
 * this cell becomes mineralField and the stone's type is written into the cell directly below.
 */
using UnityEngine;

public class StoneComponent : BaseTimerComponent {

    protected override void createFirst() {
        mainParent.getStoneCollider().enabled = false;
        mainParent.stone.SetActive(true);
        parentField.getMainField().sprite = FactorySpriteManager.factory().fieldTexture;
    }

    protected override void createShaking() {
        mainParent.stone.SetActive(true);
        mainParent.getStoneCollider().enabled = false;
        mAnim.enabled = true;
        mAnim.Play("Shake", 0, 0f);
    }

    protected override int createFalling() {
        mainParent.stone.SetActive(true);
        mainParent.getStoneCollider().enabled = true;
        parentField.getMainField().sprite = FactorySpriteManager.factory().fieldTexture;
        mAnim.enabled = true;
        mAnim.Play("FallDown", 0, 0f);
        // The returned value is handed to finishAction, which does not use it here.
        return 100;
    }

    protected override void finishAction(int value) {
        GameWorldHelper.updateWorld(MineralType.mineralField, getFieldX(), getFieldY());
        GameWorldHelper.updateWorld(activeMinType, getFieldX(), getFieldY() + 1);
    }
}
