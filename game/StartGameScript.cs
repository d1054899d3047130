/*
 * Loads scene 0 and removes this component when no Game instance exists yet.
 */
using UnityEngine;

public class StartGameScript : MonoBehaviour {

    // Use this for initialization
    void Awake () {
        if (Game.get()==null) {
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
            Destroy(this);
        }
    }
}
