/*
 * Keeps a sprite on the target's x and y but clamps its y so the sprite's full height stays
 * between maxBottom and maxTop. It checks once in Awake and then every frame.
 */
using UnityEngine;


/**
 * Moves background when Y changes
 * */
public class MovableTexture : MonoBehaviour
{
    public Transform movableObjectPos;
    public float maxTop;
    public float maxBottom;
    private float heightSize;
    private SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = this.GetComponent<SpriteRenderer>();
        heightSize = spriteRenderer.bounds.size.y;

        checkMaxTop();

    }

    void checkMaxTop()
    {
        float posY = movableObjectPos.position.y;
        // The sprite's height from its renderer bounds sets the margin; a height of 10 with maxTop
        // 50 clamps the centre to 45.
        if (posY + heightSize * 0.5f > maxTop)
        {
            posY = maxTop - heightSize * 0.5f;
        }
        else if (posY - heightSize * 0.5f < maxBottom)
        {
            posY = maxBottom + heightSize * 0.5f;
        }

        transform.position = new Vector3(movableObjectPos.position.x, posY,
                    transform.position.z);

    }

    void Update()
    {
        checkMaxTop();


    }
}
