/*
 * Makes a sky sprite follow a target, holding it at y 10.39 when the target is lower and capping
 * its y at topMaxHeight. Its colour darkens with height. While the map is open it follows the
 * second target and stays visible; otherwise it hides once the player is below y -20.
 */
using UnityEngine;



/**
 * Moves background when Y changes
 * */
public class MovableSky : MonoBehaviour
{
    public Transform movableObjectPos;
    public Transform movableObjectPosSecond;
    private Transform movObj;
    private SpriteRenderer mSprite;

    public int topMaxHeight = 100;
    public Color startColor = Color.white;
    public Color endColor = Color.black;
    float colorStepPerUnit = 100f;

    void Start()
    {
        mSprite = GetComponent<SpriteRenderer>();
        float deltaColorToMove = Mathf.Abs(startColor.r - endColor.r);
        // The colour falls linearly: the red gap between the two colours is spread over
        // topMaxHeight units, so white to black over 100 gives 0.01 per unit.
        colorStepPerUnit = deltaColorToMove / topMaxHeight;

    }

    void LateUpdate()
    {
        movObj = movableObjectPos;

        if (GameController.get().isMapOpened())
        {
            movObj = movableObjectPosSecond;
            mSprite.enabled = true;

            if (movObj.position.y < 10.39)
            {
                transform.position = new Vector3(movObj.position.x, 10.39f,
                    transform.position.z);
                return;
            }
        }
        else
        {
            if (movObj.position.y < -20f)
            {
                mSprite.enabled = false;
                return;
            }
            else
            {
                mSprite.enabled = true;
            }

        }

        Vector3 newPos = new Vector3(movObj.position.x, movObj.position.y,
            transform.position.z);

        if (newPos.y > topMaxHeight)
        {
            newPos.y = topMaxHeight;
        }

        if (movObj.position.y < 10.39)
        {
            transform.position = new Vector3(movObj.position.x, 10.39f,
                transform.position.z);
        }
        else
        {
            transform.position = newPos;
        }

        if (newPos.y < 10)
        {
            mSprite.color = startColor;
        }
        else
        {
            // The same amount is taken from all three channels, so at y 50 with that step each
            // channel falls by 0.5. Because newPos.y is capped at topMaxHeight, the darkest colour
            // is reached there.
            float cl = colorStepPerUnit * newPos.y;
            mSprite.color = new Color(startColor.r - cl,
                startColor.g - cl,
                startColor.b - cl, 1.0f);
        }

    }
}
