using UnityEngine;

/// <summary>
/// Loads scene 0 as soon as this object wakes.
/// </summary>
public class ForceStartGame : MonoBehaviour {

    void Awake()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
