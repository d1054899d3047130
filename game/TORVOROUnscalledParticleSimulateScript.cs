/*
 * Advances a ParticleSystem by hand each frame, using unscaled time while the game is paused.
 */
using UnityEngine;

public class TORVOROUnscalledParticleSimulateScript : MonoBehaviour
{
    ParticleSystem particleSys;
    public bool playAlsoWithNormalTime = true;

    void Awake()
    {
        particleSys = GetComponent<ParticleSystem>();
    }

    void Update()
    {
        // A time scale below 0.01 counts as paused.
        if (Time.timeScale < 0.01f)
        {
            // Simulate with restart false continues from the current state, children included.
            particleSys.Simulate(Time.unscaledDeltaTime, true, false);
        }
        else if(playAlsoWithNormalTime)
        {
            particleSys.Simulate(Time.deltaTime, true, false);
        }

    }
}
