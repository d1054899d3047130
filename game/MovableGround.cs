/*
 * Keeps four copies of a background tile in a 2x2 block around a followed transform, so the
 * background appears endless. Start clones backgroundObject into the four corners and hides the
 * template. Each LateUpdate follows the player, or the second target while the map is open. It
 * snaps the block to the target when the target is more than 30 units away, then shifts the block
 * one tile toward any side the target has left. The four new positions are staged in vector
 * fields, adjusted by moveUpDown, moveLeftRight and checkMaxTop, then written back together.
 */
using UnityEngine;

/**
 * Moves 4 walls when necessary
 * */
public class MovableGround : MonoBehaviour
{
    public Vector2 objectSize;
    public GameObject backgroundObject;
    public Transform movableObjectPos;
    public Transform movableObjectPosSecond;
    private Transform movObj;
    public float maxTop;

    // Use this for initialization
    void Start()
    {
        backgroundObject.transform.position = new Vector3(Game.game().activePositionX, Game.game().activePositionY, transform.position.z);

        for (int i = 0; i < 4; i++)
        {
            GameObject tempClone = Instantiate(backgroundObject);
            tempClone.transform.localScale = backgroundObject.transform.localScale;
            if (i == 0)
            {
                tempClone.transform.position = new Vector3(0f, Game.game().activePositionY, backgroundObject.transform.position.z);
                leftTop = tempClone;
            }
            else if (i == 1)
            {
                // Each clone gets a z 0.02 further than the one before, so no two tiles share a
                // depth.
                tempClone.transform.position = new Vector3(objectSize.x, Game.game().activePositionY, backgroundObject.transform.position.z + 0.02f);
                rightTop = tempClone;
            }
            else if (i == 2)
            {
                tempClone.transform.position = new Vector3(objectSize.x, Game.game().activePositionY - objectSize.y, backgroundObject.transform.position.z + 0.04f);
                rightBottom = tempClone;
            }
            else if (i == 3)
            {
                tempClone.transform.position = new Vector3(0f, Game.game().activePositionY - objectSize.y, backgroundObject.transform.position.z + 0.06f);
                leftBottom = tempClone;
            }

            tempClone.transform.SetParent(gameObject.transform);
            tempClone.SetActive(true);

        }

        backgroundObject.SetActive(false);
        moveUpDown();
    }

    GameObject leftTop;
    GameObject rightTop;
    GameObject rightBottom;
    GameObject leftBottom;

    /// <summary>
    /// Centres the block on the point. For example, (20, 5) with 10x10 tiles puts the left column
    /// at x 15, the right at 25, the top row at y 0 and the bottom row at -10.
    /// </summary>
    public void forceRepositioning(Vector2 newPlayerPosition)
    {
        float posY = newPlayerPosition.y - (objectSize.y / 2f);
        float posX = newPlayerPosition.x - (objectSize.x / 2f);

        leftTop.transform.position = new Vector3(posX, posY, leftTop.transform.position.z);
        rightTop.transform.position = new Vector3(posX + objectSize.x, posY, rightTop.transform.position.z);
        rightBottom.transform.position = new Vector3(posX + objectSize.x, posY - objectSize.y, rightBottom.transform.position.z);
        leftBottom.transform.position = new Vector3(posX, posY - objectSize.y, leftBottom.transform.position.z);

        // LateUpdate calls back into this method only when the target is over 30 units from the
        // point this placement puts it on, so it does not call back from here.
        LateUpdate();
    }

    void moveUpDown()
    {
        if (isMaxTop) return;
        // movObj is first assigned in LateUpdate, so before that this returns without changes.
        if (movObj == null) return;

        // When the target is above the top row's y, the block moves up one tile and the bottom row
        // takes the top row's old y. With 10-high tiles at top y 0 and bottom y -10, a target at y
        // 2 puts the top row at 10 and the bottom row at 0. Only one step is taken per frame, so a
        // farther target is caught up over several frames.
        if (movObj.position.y > leftTop.transform.position.y)
        {
            //move to top
            lbVec.y = leftTop.transform.position.y;
            ltVec.y = leftTop.transform.position.y + objectSize.y;

            rbVec.y = rightBottom.transform.position.y + objectSize.y;
            rtVec.y = rightTop.transform.position.y + objectSize.y;
        }
        else if (movObj.position.y < leftBottom.transform.position.y)
        {
            //move to bottom
            lbVec.y = leftBottom.transform.position.y - objectSize.y;
            ltVec.y = leftBottom.transform.position.y;

            rbVec.y = rightBottom.transform.position.y - objectSize.y;
            rtVec.y = rightTop.transform.position.y - objectSize.y;
        }
    }

    void moveLeftRight()
    {
        if (isMaxTop) return;

        // This is called from LateUpdate only after movObj is set, which is why it has no null
        // check. Like moveUpDown, it moves the block one tile width per frame.
        if (movObj.position.x > rightTop.transform.position.x)
        {
            //move to right
            lbVec.x = leftBottom.transform.position.x + objectSize.x;
            ltVec.x = leftTop.transform.position.x + objectSize.x;

            rbVec.x = rightBottom.transform.position.x + objectSize.x;
            rtVec.x = rightTop.transform.position.x + objectSize.x;
        }
        else if (movObj.position.x < leftTop.transform.position.x)
        {
            //move to left
            lbVec.x = leftBottom.transform.position.x - objectSize.x;
            ltVec.x = leftTop.transform.position.x - objectSize.x;

            rbVec.x = rightBottom.transform.position.x - objectSize.x;
            rtVec.x = rightTop.transform.position.x - objectSize.x;
        }
    }

    bool isMaxTop;

    void checkMaxTop()
    {
        // The block is at its highest when the top row's y plus half a tile reaches maxTop; both
        // checks agree while the rows are one tile apart. The rows are then pinned, so maxTop 50
        // with 10-high tiles puts the top row at 45 and the bottom row at 35.
        if (((ltVec.y + (objectSize.y * 0.5f)) >= maxTop) || ((lbVec.y + objectSize.y) + (objectSize.y * 0.5f) >= maxTop))
        {
            isMaxTop = true;

            //max height
            ltVec.y = maxTop - objectSize.y * 0.5f;
            rtVec.y = maxTop - objectSize.y * 0.5f;

            lbVec.y = ltVec.y - objectSize.y;
            rbVec.y = rtVec.y - objectSize.y;
        }
    }

    Vector3 ltVec;
    Vector3 rtVec;
    Vector3 lbVec;
    Vector3 rbVec;

    /// <summary>
    /// Runs after movement each frame: it picks the target, snaps far jumps, stages the four
    /// positions, applies at most one tile step per axis and the maxTop clamp, then writes the
    /// positions back.
    /// </summary>
    void LateUpdate()
    {

        movObj = movableObjectPos;

        if (GameController.get().isMapOpened())
        {
            movObj = movableObjectPosSecond;
        }
        // Measured from the point where forceRepositioning puts the target: half a tile right of
        // and one and a half tiles above the bottom-left tile's position.
        float dst = Vector2.Distance(movObj.position, (Vector2)leftBottom.transform.position + new Vector2(objectSize.x / 2f, objectSize.y * 1.5f));

        if (dst > 30f)
        {
            forceRepositioning(movObj.position);
        }

        // Reset each frame so a block pinned at maxTop can move again once checkMaxTop no longer
        // triggers.
        isMaxTop = false;

        // The move methods read the old positions from the transforms and write only to these
        // copies. No row's new position therefore feeds into another row's calculation in the same
        // frame.
        lbVec = leftBottom.transform.position;
        ltVec = leftTop.transform.position;
        rbVec = rightBottom.transform.position;
        rtVec = rightTop.transform.position;

        moveUpDown();
        moveLeftRight();
        checkMaxTop();

        leftBottom.transform.position = lbVec;
        rightBottom.transform.position = rbVec;
        leftTop.transform.position = ltVec;
        rightTop.transform.position = rtVec;

    }




}
