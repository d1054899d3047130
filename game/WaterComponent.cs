/*
 * On creation, activates the parent's water object, skipping it when the parent or the object is
 * missing.
 */
using UnityEngine;
using System.Collections;

public class WaterComponent : BaseFieldComponent {

    protected override void onCreateAs(MineralType minType, ArrayList prevData) {
        if (mainParent != null && mainParent.water != null) {
            mainParent.water.SetActive(true);
        }
    }
}
