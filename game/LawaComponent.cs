/*
 * On creation, activates the parent's lawa object.
 */
using UnityEngine;
using System.Collections;

public class LawaComponent : BaseFieldComponent {

    protected override void onCreateAs(MineralType minType, ArrayList prevData) {
        mainParent.lawa.SetActive(true);
    }
}
