/*
 * On creation, replaces the cell's main sprite with the factory's immortal texture.
 */
using UnityEngine;
using System.Collections;

public class ImmortalBaseComponent : BaseFieldComponent {


    protected override void onCreateAs(MineralType minType, ArrayList prevData) {
        parentField.getMainField().sprite = FactorySpriteManager.factory().immortalTexture;
    }
}
