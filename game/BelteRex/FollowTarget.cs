/*
 * Each LateUpdate, after the target has moved, keeps this object at the target's position plus the
 * offset.
 */
using UnityEngine;

namespace BelteRex 
{
    public class FollowTarget : MonoBehaviour 
    {
    	public Transform target;
    	public Vector3 offset = new Vector3(0, 7.5f, 0);
    	
    	void LateUpdate() 
    	{
            transform.position = target.position + offset;
		}
	}
}
