using UnityEngine;

public class ShowDiamondCostScript : MonoBehaviour {

    UILabel tvLabel;

    void Awake()
    {
        tvLabel = GetComponent<UILabel>();
        tvLabel.text = "" + Config.NEW_LIFE_COST;
    }

}
