/*
 * Keeps two grass tiles under a tracked object by shifting both one objectSize.x step whenever the
 * object's x passes the right tile or falls behind the left tile. Each frame the shifted x values
 * are also copied to the two ground tiles, if groundLeftTop is set.
 */
using UnityEngine;

public class MovableGrass : MonoBehaviour
{
    public Vector2 objectSize;
    public Transform movableObjectPos;
    public Transform movableObjectPosSecond;
    private Transform movObj;
    public GameObject leftTop;
    public GameObject rightTop;
    public GameObject groundLeftTop;
    public GameObject groundRightTop;
    private Vector3 ltVec;
    private Vector3 rtVec;

    private void moveLeftRight()
    {

        // Both tiles shift together by at most one step per frame. With left at 0, right at 10 and
        // size 10, an object at x 12 gives left 10 and right 20.
        if (movObj.position.x > rightTop.transform.position.x)
        {
            ltVec.x = leftTop.transform.position.x + objectSize.x;
            rtVec.x = rightTop.transform.position.x + objectSize.x;
        }
        else if (movObj.position.x < leftTop.transform.position.x)
        {
            ltVec.x = leftTop.transform.position.x - objectSize.x;
            rtVec.x = rightTop.transform.position.x - objectSize.x;
        }
    }

    private void LateUpdate()
    {
        // When the map is open, the second transform is tracked instead of the first.
        movObj = movableObjectPos;

        if (GameController.get().isMapOpened())
        {
            movObj = movableObjectPosSecond;
        }

        // Copying the current positions first keeps y and z unchanged, since moveLeftRight writes
        // only x.
        ltVec = leftTop.transform.position;
        rtVec = rightTop.transform.position;

        moveLeftRight();

        leftTop.transform.position = ltVec;

        rightTop.transform.position = rtVec;
        
      
        // Only groundLeftTop is checked, and groundRightTop is used once it is set.
        if(groundLeftTop == null)
        {
            return;
        }
        groundLeftTop.transform.position = new Vector3(ltVec.x, groundLeftTop.transform.position.y, groundLeftTop.transform.position.z);
        groundRightTop.transform.position = new Vector3(rtVec.x, groundRightTop.transform.position.y, groundRightTop.transform.position.z);
        
    }
}
