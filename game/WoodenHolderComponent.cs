/*
 * Holder that shows its object on creation. The first time the world cell below is empty, it turns
 * its own cell into MineralExplosion2, and isAvailable keeps that from repeating until the holder
 * is created again.
 */
using UnityEngine;
using System.Collections;

public class WoodenHolderComponent : BaseFieldComponent {

    private bool isAvailable = true;

    protected override void onCreateAs(MineralType minType, ArrayList prevData) {
        mainParent.holder.SetActive(true);
        isAvailable = true;
    }

    protected override void onCheckActions(MineralType minType, int fieldX, int fieldY) {
        if (!isAvailable) {
            return;
        }

        if (GameWorldHelper.isEmptyInWorld(fieldX, fieldY + 1)) {
            isAvailable = false;
            GameWorldHelper.updateWorld(MineralType.MineralExplosion2, fieldX, fieldY);
        }
    }
}
