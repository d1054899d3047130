using UnityEngine;

public class TORVOROVersionScript : MonoBehaviour {
	UILabel tvVersion;

	void Awake () {
		tvVersion = GetComponent<UILabel>();

		tvVersion.text = string.Empty;
	}

	void Start () {
        // The label stays empty unless Game.get() returns a value here.
        if (Game.@get () != null) {
			tvVersion.text = "v" + Application.version;
		}
    }
}
