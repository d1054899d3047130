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
        // The offset grows steadily with time from the start position and wraps every 20 units.
        float offsetValue = Mathf.Repeat(Time.time * scrollSpeed, 20);

        transform.position = startPosition + Vector3.left * offsetValue;
    }
}
