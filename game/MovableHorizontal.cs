using UnityEngine;

public class MovableHorizontal : MonoBehaviour
{
    public Transform playerPos;

    // Use this for initialization
    void Start()
    {
        // Places the layer at the player's x before the first frame is drawn.
        LateUpdate();
    }

    // Update is called once per frame
    void LateUpdate()
    {

        // Follows the player on x only; y and z stay as placed in the scene.
        Vector3 newPos = new Vector3(playerPos.position.x, transform.position.y,
            transform.position.z);

        transform.position = newPos;
    }
}
