/*
 * Restarts the stone-digging animation from its first frame each time the object is enabled, and
 * switches the animator off when it is disabled. Both paths fetch the Animator and sprite
 * themselves if Awake has not cached them yet.
 */
using UnityEngine;

public class DiggableFallingStonesScript : MonoBehaviour
{
    private Animator anim;
    private Sprite startSprite;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        startSprite = GetComponent<SpriteRenderer>().sprite;
    }

    public void restartAnimationAndPlay()
    {
        // Looks the components up again, so a call that comes before Awake still works.
        if (anim == null)
        {
            anim = GetComponent<Animator>();
        }

        if (startSprite == null)
        {
            startSprite = GetComponent<SpriteRenderer>().sprite;
        }

        anim.enabled = true;
        // Normalized time 0 replays the clip from its first frame.
        anim.Play("StonesDiggingAnim", 0, 0);
    }

    /// <summary>
    /// Restarts the stones animation each time the object is enabled.
    /// </summary>
    void OnEnable()
    {
        if (isActiveAndEnabled)
        {
            restartAnimationAndPlay();
        }
        else
        {
            OnDisable();
        }
    }

    void OnDisable()
    {
        if (anim == null)
        {
            anim = GetComponent<Animator>();
        }

        if (startSprite == null)
        {
            startSprite = GetComponent<SpriteRenderer>().sprite;
        }

        // Replaces only the cached field; no renderer receives this sprite.
        startSprite = Game.factory().fieldTexture;
        // The animator stops where it is, and the next enable restarts it from the beginning.
        anim.enabled = false;
    }
}
