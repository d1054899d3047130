/*
 * Scrolls an object along x or y at scrollSpeed units per second and wraps it between startPos and
 * endPos. It moves once in Awake and then every frame.
 */
using UnityEngine;

public class ParalaxForegroundAtoB : MonoBehaviour
{
    public float startPos;
    public float endPos;
    public float scrollSpeed;
    public bool isHorizontal = true;


    void Awake()
    {
        checkMinMax();
    }


    void checkMinMax()
    {


        if (scrollSpeed == 0f)
        {
            //not moving
            return;
        }
        if (isHorizontal)
        {
            float newPos = transform.position.x + Time.deltaTime * scrollSpeed;

            // Passing endPos jumps back to startPos, and dropping below startPos jumps to endPos,
            // so a negative speed wraps the other way. With startPos 0 and endPos 20, a step that
            // reaches 20.3 lands at 0.
            if (newPos > endPos)
            {
                newPos = startPos;
            }
            else if (newPos < startPos)
            {
                newPos = endPos;
            }

            transform.position = new Vector3(newPos,
                transform.position.y,
                transform.position.z);
        }
        else
        {
            float newPos = transform.position.y + Time.deltaTime * scrollSpeed;

            if (newPos > endPos)
            {
                newPos = startPos;
            }
            else if (newPos < startPos)
            {
                newPos = endPos;
            }



            transform.position = new Vector3(transform.position.x,
                newPos,
                transform.position.z);
        }

    }

    void Update()
    {
        checkMinMax();


    }
}
