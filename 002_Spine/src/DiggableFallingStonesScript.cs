using UnityEngine;

public class DiggableFallingStonesScript : MonoBehaviour
{
    private Animator anim;
    private Sprite startSprite;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        startSprite = GetComponent<Sprite>();
    }

    public void restartAnimationAndPlay()
    {
        if (anim == null)
        {
            anim = GetComponent<Animator>();
        }

        if (startSprite == null)
        {
            startSprite = GetComponent<Sprite>();
        }

        anim.enabled = true;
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
            startSprite = GetComponent<Sprite>();
        }

        // Replaces only the cached field; no renderer receives this sprite.
        startSprite = Game.factory().fieldTexture;
        anim.enabled = false;
    }
}
