/*
 * Each frame centres the camera between two players, keeping its depth, and sets an orthographic
 * size large enough to show both, capped at maxSizeY.
 */
using UnityEngine;

public class TORVOROCamera2Players2DFollow : MonoBehaviour
{
    public Transform player1;
    public Transform player2;

    private Camera mainCam;

    public float minSizeY = 4f;
    public float maxSizeY = 10f;


    void Awake()
    {
        mainCam = GetComponent<Camera>();
    }

    void setCameraPos()
    {
        Vector3 midPoint = (player1.position + player2.position)*0.5f;

        mainCam.transform.position = new Vector3(midPoint.x, midPoint.y, mainCam.transform.position.z);
    }

    void setCameraSize()
    {
        // This is the half width at the minimum size; the larger width is turned back into a
        // vertical size through height / width. Example at 1920x1080, with players 20 apart in x
        // and 2 apart in y and minSizeY 4: 7.11 against 10 gives 10, which becomes 5.625, larger
        // than 1 and 4; the extra 1 then makes 6.625.
        float minSizeHalf = minSizeY * Screen.width / Screen.height;
        float halfWidth = Mathf.Abs(player1.position.x - player2.position.x) / 2;

        float halfHeight = Mathf.Abs(player1.position.y - player2.position.y) / 2;

        float neededHalfWidth = Mathf.Max(halfWidth, minSizeHalf);

        
        mainCam.orthographicSize = Mathf.Max(halfHeight, neededHalfWidth * Screen.height / Screen.width, minSizeY);

        mainCam.orthographicSize += 1;

        if (mainCam.orthographicSize > maxSizeY)
        {
            mainCam.orthographicSize = maxSizeY;
        }
    }

    // Update each tick	
    void Update()
    {
        setCameraPos();
        setCameraSize();
    }
}
