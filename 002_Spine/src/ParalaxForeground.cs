using UnityEngine;

/**
 * Scrolls the foreground to the left
 * */
public class ParalaxForeground : MonoBehaviour
{

    public float scrollSpeed;

    Vector3 startPosition;

    // Use this for initialization
    void Start()
    {
        startPosition = transform.position;
    }

    void FixedUpdate()
    {
        // The offset is added to the position saved on the previous step, so the layer keeps
        // sliding left by up to 20 units per fixed step.
        float offsetValue = Mathf.Repeat(Time.time * scrollSpeed, 20);

        transform.position = startPosition + Vector3.left * offsetValue;

        startPosition = transform.position;
    }
}
