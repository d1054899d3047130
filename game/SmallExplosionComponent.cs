/*
 * Same pattern as the larger explosion, using particle set 1 and a delay of 1200. After the delay,
 * the cell is cleared to mineralNone only if it still holds MineralExplosion2, and the emitter
 * stops unless this component was destroyed.
 */
using UnityEngine;
using System.Collections;

public class SmallExplosionComponent : BaseFieldComponent {

    protected override void onCreateAs(MineralType minType, ArrayList prevData) {
        TORVOROSyncThread.onPostStart(1200, () => {
            MineralType expl = GameWorldHelper.getWorld(parentField.getFieldX(), parentField.getFieldY());
            if (expl == MineralType.MineralExplosion2) {
                GameWorldHelper.updateWorld(MineralType.mineralNone, parentField.getFieldX(), parentField.getFieldY());
            }
        });

        mainParent.getEmitter().playParticles(1, delegate {
            if (this == null) {
                return;
            }

            mainParent.getEmitter().delayStopParticles();
        });
    }
}
