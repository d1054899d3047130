using UnityEngine;

namespace BelteRex 
{
    public class SmoothFollow : MonoBehaviour 
    {
        [SerializeField]
        private Transform target;
        [SerializeField]
        private float rotationDamping;
        [SerializeField]
        private float heightDamping;
        [SerializeField]
        private float distance = 10.0f;
        [SerializeField]
        private float height = 5.0f;
       
        void Start() 
        {
        }
       
        // Update is called once per frame
        void LateUpdate()
        {
            // Unity's overloaded bool test treats a destroyed target as missing too.
            if (!target)
                return;
           
            // Calculate the current rotation angles
            float wantedRotationAngle = target.eulerAngles.y;
            // Wanted height is always relative to the target, e.g. target at y 2 with height 5
            // gives 7.
            float wantedHeight = target.position.y + height;
           
            // Each frame covers damping times deltaTime of the remaining gap; damping 2 at 60 fps
            // closes about 3%. Zero damping freezes that axis.
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;
           
            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
           
            // Damp the height
            currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
           
            // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
           
            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // Steps back along the damped yaw only, so the target's pitch and roll never tilt the
            // offset; height is set separately next.
            transform.position -= currentRotation * Vector3.forward * distance;
           
            // Set the height of the camera
            transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
            
            // Always look at the target
            transform.LookAt (target);
        }
    }
}
