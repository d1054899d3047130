/*
 * Keeps a 2D camera on the player and sets the background colour by depth. It also holds two side
 * transforms at the player's height. While digging, the camera instead eases toward a fixed point.
 * Awake derives the horizontal range limits from the screen size and the world width.
 */
using UnityEngine;

public class MovableCamera : MonoBehaviour
{
    public Color skyColor;
    public Color fieldColor;
    public Vector2 minRange;
    public Vector2 maxRange;

    public Transform player;
    public Transform leftSite;
    public Transform rightSite;

    private Vector3 velocity = Vector3.zero;
    private bool isDiggableCamera = false;
    private Camera mCamColor = null;
    private float sTime;
    private Vector3 sDestination;

    void Awake()
    {
        mCamColor = GetComponent<Camera>();

        Vector2 screenSize = new Vector2(Screen.width, Screen.height);
        Vector3 topRightWorld = Camera.main.ScreenToWorldPoint(new Vector3(screenSize.x, screenSize.y, 0));

        // Example: a top-right x of 8, half box 0.5, box 1 and MAX_WORLD_X 100 give a minimum of
        // 3.5 and a maximum of 100 - 3.5 - 1 = 95.5. The y limits keep their inspector values.
        var limitX = topRightWorld.x / 2f - Game.halfWorldBoxSize.x;
        minRange = new Vector2(limitX, minRange.y);
        limitX = Config.MAX_WORLD_X * Game.worldBoxSize.x - limitX - Game.worldBoxSize.x;
        maxRange = new Vector2(limitX, maxRange.y);
        // LateUpdate also runs from Awake, Start and Update, so the camera is placed before the
        // first frame and updated twice per frame.
        LateUpdate();
    }

    void Start()
    {
        LateUpdate();
    }

    void Update()
    {
        LateUpdate();
    }

    void LateUpdate()
    {
        if (!player) return;
        // Below y = -20 the field colour is used; otherwise the sky colour.
        if (player.transform.position.y < -20f)
        {
            mCamColor.backgroundColor = fieldColor;
        }
        else
        {
            mCamColor.backgroundColor = skyColor;
        }

        if (isDiggableCamera == false)
        {
            Vector3 dest = new Vector3(player.transform.position.x, player.transform.position.y, -10);
            // A lerp factor of 1 returns dest, so the camera snaps to the player each frame.
            transform.position = Vector3.Lerp(transform.position, dest, 1f);
        }

        leftSite.position = new Vector3(leftSite.position.x, player.position.y, leftSite.position.z);
        rightSite.position = new Vector3(rightSite.position.x, player.position.y, rightSite.position.z);
    }

    /// <summary>
    /// The first call fixes the destination and smoothing time; later calls reuse them until
    /// stopDigging. Each call advances SmoothDamp one step, so it must be called every frame.
    /// </summary>
    public void startDigging(float posX, float posY, float time)
    {
        if (isDiggableCamera == false)
        {
            sDestination = new Vector3(posX, posY, transform.position.z);
            sTime = time;
        }

        isDiggableCamera = true;

        transform.position = Vector3.SmoothDamp(transform.position, sDestination, ref velocity, sTime);
    }

    public void stopDigging()
    {
        isDiggableCamera = false;
    }

    public static Vector2 GetMainGameViewSize()
    {
        // Requires the editor assembly; in a player build GetType returns null and the next line
        // throws.
        System.Type T = System.Type.GetType("UnityEditor.GameView,UnityEditor");
        System.Reflection.MethodInfo GetSizeOfMainGameView = T.GetMethod("GetSizeOfMainGameView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        System.Object Res = GetSizeOfMainGameView.Invoke(null, null);
        return (Vector2)Res;
    }
}
