/*
 * Looks up the UIButton on its own object in Awake and logs an error when there is none.
 * checkStateOfLoading, called in both Awake and Start, only repeats the lookup while the button is
 * missing.
 */
using UnityEngine;

public class LoadGameScript : MonoBehaviour {
	private UIButton btnToLoad;

	void Awake() {
		btnToLoad = GetComponent<UIButton>();

		if (this.btnToLoad == null) {
			Debug.LogError("LoadGameScript has to have UIButton inside!");
		}

		this.checkStateOfLoading();
	}

	void Start() {
		this.checkStateOfLoading();
	}

	public void checkStateOfLoading() {
		if (btnToLoad == null) {
			btnToLoad = GetComponent<UIButton>();
			return;
		}
	}
}
