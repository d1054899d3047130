/*
 * Starts and stops a set of ParticleSystems together. After playParticles with a callback, Update
 * checks the systems each frame and calls the callback the first time any of them is no longer
 * alive.
 */
using UnityEngine;

public class TORVOROStartStopParticleScript : MonoBehaviour
{
    public ParticleSystem[] particles;
    OnEndParticleSystemDelegate endDelegate;

    void Awake()
    {
        this.stopParticles();
    }

    public void playParticles(OnEndParticleSystemDelegate del = null)
    {
        // Passing null means no callback, so Update returns early and checks nothing.
        endDelegate = del;
        for (int i = 0; i < this.particles.Length; i++)
        {
            this.particles[i].Play();
        }
    }

    public void stopParticles()
    {
        for (int i = 0; i < this.particles.Length; i++)
        {
            this.particles[i].Stop();
        }
    }

    void Update()
    {
        if (endDelegate == null)
            return;

        for (int i = 0; i < this.particles.Length; i++)
        {
            // The first system found dead ends the whole group, even if the others are still
            // emitting.
            if (!this.particles[i].IsAlive())
            {
                if(endDelegate != null)
                    endDelegate();
                this.stopParticles();
                // Clearing the callback makes it fire once per playParticles call.
                endDelegate = null;
                break;
            }
        }


    }

}
