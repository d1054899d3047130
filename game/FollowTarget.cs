/*
 * Each frame after all Update calls, snaps this object to the target position plus offset.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
    public Transform target;
    public Vector3 offset = new Vector3(0, 7.5f, 0);

    private void LateUpdate()
    {
        transform.position = target.position + offset;
    }
}
