/*
 * Plays particle set 0 on the parent's emitter and stops it when playback reports back. After a
 * delay of 800, it clears the cell to mineralNone only if the cell still holds MineralExplosion.
 */
using UnityEngine;
using System.Collections;

public class ExplosionComponent : BaseFieldComponent {

    protected override void onCreateAs(MineralType minType, ArrayList prevData) {
        TORVOROSyncThread.onPostStart(800, () => {
            if (GameWorldHelper.getWorld(parentField.getFieldX(), parentField.getFieldY()) == MineralType.MineralExplosion) {
                GameWorldHelper.updateWorld(MineralType.mineralNone, parentField.getFieldX(), parentField.getFieldY());
            }
        });

        mainParent.getEmitter().playParticles(0, delegate {
            if (this == null) {
                return;
            }

            mainParent.getEmitter().delayStopParticles();
        });
    }
}
