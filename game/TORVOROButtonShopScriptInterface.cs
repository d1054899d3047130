/*
 * Holds a shop button's id and its price label, special icon and added-value label. Its Awake
 * method is empty.
 */
using UnityEngine;

public class TORVOROButtonShopScriptInterface : MonoBehaviour {
	public int btnID;
	public UILabel tvPrice;
	public UI2DSprite icoSpecial;
	public UILabel tvAddValue;
	

	void Awake() {

	}
}
