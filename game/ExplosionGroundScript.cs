/*
 * Starts and stops all particle systems in the assigned array together as one effect, and hides
 * them on Awake.
 */
using UnityEngine;

public class ExplosionGroundScript : MonoBehaviour {


    public ParticleSystem[] particle;

    void Awake()
    {
        stopAnimation();
    }

    public bool isPlaying()
    {
        if (particle == null) return false;

        // Only the first system's state is checked, and it stands for the whole group.
        return particle[0].isPlaying;
    }

    public void playAnimation()
    {
        playAnimation(1.0f);
    }

    public void playAnimation(float speed)
    {
        if (particle == null) return;

        for (int i = 0; i < particle.Length; i++)
        {
            particle[i].gameObject.SetActive(true);
            particle[i].enableEmission = true;
            // Clear removes particles left from an earlier run, so each play starts fresh at the
            // given speed.
            particle[i].Clear();
            particle[i].playbackSpeed = speed;
            particle[i].Play();
        }

    }

    public void stopAnimation()
    {
        if (particle == null) return;

        for (int i = 0; i < particle.Length; i++)
        {
            particle[i].enableEmission = false;
            particle[i].gameObject.SetActive(false);
        }
    }
}
