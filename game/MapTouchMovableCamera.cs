/*
 * Pans this camera by dragging the first touch, then clamps its position every frame, even with no
 * touch. On Began the touch point is stored. On each Moved frame the change since that point is
 * scaled by -0.035 and applied, so the view moves against the finger. The point is then stored
 * again, so each delta covers one frame only.
 */
using UnityEngine;

public class MapTouchMovableCamera : MonoBehaviour {
    public Transform movableObject;
    public float horizontalSpeed = 2f;
    public float verticalSpeed = 2f;
    private Vector2 startPos = new Vector2(-1,-1);
    void Update() {
        if(Input.touchCount >0) {
            if(Input.GetTouch(0).phase == TouchPhase.Began)
                startPos = Input.GetTouch(0).position;
            else if(Input.GetTouch(0).phase == TouchPhase.Moved) {
                float verticalMove = Input.GetTouch(0).position.y-startPos.y;
                float horizontalMove = Input.GetTouch(0).position.x- startPos.x;
                startPos = Input.GetTouch(0).position;
                transform.Translate(horizontalMove * -0.035f, verticalMove * -0.035f, 0);
            }
        }
        float x = transform.position.x;
        // x is held within 0 to 130, y within -12800 to 2, and z is always written as -10.
        if(x> 130)
            x = 130;
        if(x <0)
            x = 0;
        float y = transform.position.y;
        float distance = Vector3.Distance(movableObject.position, transform.position);
        if(y>2)
            y = 2;
        if(y<-12800)
            y = -12800;

        // Runs after the clamp, so it can move y past the limits. Example: movableObject at y=-50
        // and camera at y=-300 more than 210 away gives y=-250.
        if(Mathf.Abs(distance)>210)
        {
            if(transform.position.y < movableObject.position.y)
            {
                y = movableObject.position.y-200;
            }
        }
        
        transform.position = new Vector3(x,y,-10);
    }
}
