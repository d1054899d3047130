using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    [SerializeField]
    private Transform target;

    [SerializeField]
    private float rotationDamping;

    [SerializeField]
    private float heightDamping;

    [SerializeField]
    private float distance = 10f;

    [SerializeField]
    private float height = 5f;



    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Orbit-style follow: eases yaw and height toward the target's values, stays distance behind
    /// it, and looks at it.
    /// </summary>
    void LateUpdate()
    {
        if (!target) return;

        // Early out if we don't have a target

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = target.position;
        // Places the camera distance units behind the target along the damped yaw.
        transform.position -= currentRotation * Vector3.forward * distance;
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        transform.LookAt(target);
    }
}
