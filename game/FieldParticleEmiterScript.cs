/*
 * Holds a tile's particle effects. Each play call stops all of them first, so at most one slot is
 * active at a time.
 */
using UnityEngine;

public class FieldParticleEmiterScript : MonoBehaviour
{
    public TORVOROStartStopParticleScript[] particles;

    private void Awake()
    {
        stopParticles();
    }

    /// <summary>
    /// An out-of-range or negative index leaves every effect stopped. del is passed on as the
    /// end-of-playback callback.
    /// </summary>
    public void playParticles(int i, OnEndParticleSystemDelegate del)
    {
        stopParticles();
        if (particles == null || i < 0 || i >= particles.Length)
            return;
        particles[i].gameObject.SetActive(true);
        particles[i].playParticles(del);
    }

    public void playParticles(int i)
    {
        stopParticles();
        if (particles == null || i < 0 || i >= particles.Length)
            return;
        particles[i].gameObject.SetActive(true);
        particles[i].playParticles(null);
    }

    public void stopParticles()
    {
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].stopParticles();
            particles[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The stop runs after the delay of 200 given to TORVOROSyncThread.onPostStart. The this ==
    /// null check catches a Unity object destroyed in the meantime.
    /// </summary>
    public void delayStopParticles()
    {
        TORVOROSyncThread.onPostStart(200, delegate
        {
            if (this == null)
                return;
            stopParticles();
        });
    }

    /// <summary>
    /// Returns false for an index outside the array instead of throwing.
    /// </summary>
    public bool isParticleActive(int id)
    {
        if (particles == null || id < 0 || id >= particles.Length)
            return false;
        return particles[id].isActiveAndEnabled;
    }
}
