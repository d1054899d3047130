/*
 * On creation, activates the parent's thunder object.
 */
using UnityEngine;
using System.Collections;

public class ThunderComponent : BaseFieldComponent {

    protected override void onCreateAs(MineralType minType, ArrayList prevData) {
        mainParent.thunder.SetActive(true);
    }
}
