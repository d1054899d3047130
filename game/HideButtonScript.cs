/*
 * Deactivates its game object in Awake when hideInAndroid is set, before Start runs, so the object
 * begins the scene hidden.
 */
using UnityEngine;

public class HideButtonScript : MonoBehaviour {
	public bool hideInPC = false;
	public bool hideInIOS = false;
	public bool hideInAndroid = false;
	public bool hideInMac = false;
	public bool hideInWeb = false;
	public bool hideInEditor = false;

	void Awake() {
		if (this.hideInAndroid) {
			this.gameObject.SetActive(false);
		}
	}
}
