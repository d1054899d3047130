/*
 * Recycles the base pool of tiles horizontally around the x position of movableObject.
 * checkIfNeedToUpdate turns x into a tile index and fires the user hooks when the index changes.
 * updateFunction then moves the lowest tile to the right end or the highest tile to the left end.
 * recountNewPositionOfBoxs lays out every tile in list order with updateItem calls.
 * forceUpdateOnlyPosition re-places the tiles along the ring from the lowest tile without calling
 * updateItem.
 */
using UnityEngine;

/**
    en(-50),     -50,     0,     50, en(100),  posX == -50,
    ---------|-------|------|-------|--------- 
             |   -50 |  0   |   50  | 
             |       |      |       |
    ---------|-------|------|-------|---------
                                    ↑
            long pozycja usera:     0
*/
public class IMapXReplaceable : IMapReplaceableBase
{
    protected override void updateFunction()
    {
        IMapMoveDirection moveD = checkIfNeedToUpdate();

        if (moveD == IMapMoveDirection.MoveNone)
        {
            return;
        }

        // Unlike the vertical controller, there is no startUpdatePos guard here, so every index
        // change moves one tile.
        if (moveD == IMapMoveDirection.MoveRight)
        {
            IReplacebleObject box = getLowestObject();

            int newLow = box.objectPosition + objectArray.Count;
            box.transform.position = newPositionFor(newLow);

            // updateItem runs before objectPosition changes, so the tile still holds its old index
            // inside the hook.
            updateItem(box, newLow);
            box.objectPosition = newLow;
        }
        else if (moveD == IMapMoveDirection.MoveLeft)
        {
            IReplacebleObject box = getHighestObject();

            int newHigh = box.objectPosition - objectArray.Count;
            box.transform.position = newPositionFor(newHigh);

            updateItem(box, newHigh);
            box.objectPosition = newHigh;
        }
    }

    protected override Vector3 newPositionFor(int newPosition)
    {
        // Tile n is centred at width * (n + 0.5): with width 50, index 0 sits at x 25 and index -1
        // at x -25. y comes from offsetStatic and z is 2.
        return new Vector3((float)((double)oneObjectSize.x * (newPosition + 1) - oneObjectSize.x / 2d), offsetStatic, 2f);
    }

    public override IMapMoveDirection checkIfNeedToUpdate()
    {
        // Rounds down, so each index covers one tile width and x just below 0 is index -1.
        int actualUserPos = (int)System.Math.Floor(movableObject.position.x / getObjectWidth());
        if (actualUserPos > prevPosition)
        {
            updateItemWherePlayerWas(activeUserPositionObject);
            prevPosition = actualUserPos;
            activeUserPositionObject = recountUserPos(actualUserPos);
            updateUserUp(activeUserPositionObject, actualUserPos);
            return IMapMoveDirection.MoveRight;
        }
        else if (actualUserPos < prevPosition)
        {
            updateItemWherePlayerWas(activeUserPositionObject);
            prevPosition = actualUserPos;
            activeUserPositionObject = recountUserPos(actualUserPos);
            updateUserDown(activeUserPositionObject, actualUserPos);
            return IMapMoveDirection.MoveLeft;
        }

        // With no change, the hook receives a fresh lookup rather than the cached tile.
        updateItemWherePlayerIs(recountUserPos(actualUserPos), actualUserPos);
        return IMapMoveDirection.MoveNone;
    }

    public override void forceUpdateOnlyPosition()
    {
        if (objectArray == null) return;
        var prevUserObj = getLowestObject();

        // Example: with 5 tiles, startUpdatePos 2 and the mover at index 10, the lowest tile goes
        // to 8 and checkNext gives its ring neighbours 9 to 12. Tiles are placed in ring order
        // from that tile, not in list order.
        int userActualPosX = (int)System.Math.Floor(movableObject.position.x / getObjectWidth());

        int posNow = userActualPosX - startUpdatePos;

        prevUserObj.transform.position = newPositionFor(posNow);
        prevUserObj.objectPosition = posNow;
        checkNext(prevUserObj, posNow, 0);
    }

    /**
        recursion!
    */
    private void checkNext(IReplacebleObject userObj, int posNow, int max)
    {
        // Stops after Count - 1 steps so each tile in the ring is placed once, or stops earlier if
        // the links were never set.
        if (userObj == null || userObj.nextEight == null || max >= (objectArray.Count - 1))
        {
            return;
        }
        max++;
        var nextUserOBj = userObj.nextEight;
        int newPosNow = posNow + 1;
        nextUserOBj.transform.position = newPositionFor(newPosNow);
        nextUserOBj.objectPosition = newPosNow;

        checkNext(nextUserOBj, newPosNow, max);
    }

    public override void recountNewPositionOfBoxs()
    {
        if (objectArray == null) return;
        // Example: width 50 and x 260 give index 5; with startUpdatePos 2 the start is 2, so five
        // tiles get 2 to 6 in list order and index 5 falls on the fourth tile.
        int startedPos_ = (int)System.Math.Floor(movableObject.position.x / getObjectWidth()) - (startUpdatePos + 1);
        for (int i = 0; i < objectArray.Count; i++)
        {
            IReplacebleObject box = (IReplacebleObject)objectArray[i];

            int newLow = startedPos_ + i;
            box.transform.position = newPositionFor(newLow);
            box.objectPosition = newLow;

            updateItem(box, newLow);
        }
    }


}
