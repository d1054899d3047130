/*
 * Cell component with no creation behaviour beyond the base setup.
 */
using UnityEngine;
using System.Collections;

public class HardFieldComponent : BaseFieldComponent {

    protected override void onCreateAs(MineralType minType, ArrayList prevData) {
    }
}
