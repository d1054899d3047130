/*
 * On creation, activates the parent's gas object.
 */
using UnityEngine;
using System.Collections;

public class GasComponent : BaseFieldComponent {

    protected override void onCreateAs(MineralType minType, ArrayList prevData) {
        mainParent.gas.SetActive(true);
    }
}
