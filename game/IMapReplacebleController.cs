/*
 * Recycles a fixed stack of tiles vertically so they stay around the height of movableObject.
 * After addObject registers each tile, initReplacebleList links the tiles in a ring, stacks them
 * upward from the start index and records the tile at that index. Each customUpdate runs
 * updateFunction. There, checkIfNeedToUpdate turns the mover's y into a tile index, fires the user
 * hooks when the index changes and returns the direction, and then one tile is moved from the
 * bottom to the top or from the top to the bottom. prevPosition and activeUserPositionObject are
 * shared by these steps, so they must run in this order.
 */
using System;
using System.Collections;
using UnityEngine;

/**
    200
    -------------| 50|-- - - - - - - -
    150
    -------------| 25|-- - - - - - - -
    100
    -------------| 0 |-- - - - - - - -
    50
    -------------|-25|-- - - - - - - - 
    0
    -------------|-50|-- - - - - - - -
    posX == 50;

    Jak rosnie y
    IMapMoveDirection.MoveUp
*/
public class IMapReplacebleController : TORVOROCustomTimeRefreshScript
{
    protected ArrayList objectArray;
    protected IReplacebleObject activeUserPositionObject;
    public Transform movableObject;
    public int minY = 0;
    /// <summary>
    /// Tile index the mover was last seen in; checkIfNeedToUpdate updates it before updateFunction
    /// reads it.
    /// </summary>
    protected long prevPosition = -999;
    protected Vector2 oneObjectSize = Vector2.one;
    /// <summary>
    /// No tile is moved up while the mover's index is at or below this value, so the lowest tiles
    /// stay in place near the start.
    /// </summary>
    public int startUpdatePos = -1;

    public void addObject(IReplacebleObject newObject)
    {
        if (objectArray == null)
        {
            objectArray = new ArrayList();
        }
        newObject.objectID = objectArray.Count;
        objectArray.Add(newObject);
    }

    public void initReplacebleList(Vector2 newSize, int newStartPos, int startUpdatePosNew)
    {
        // Overwrites the inherited updateNumberPerSecond with 6 each time the list is initialised.
        updateNumberPerSecond = 6f;
        for (int i = 0; i < objectArray.Count; i++)
        {
            // Each link is guarded on its own, so with a single tile the failed read of element 1
            // is logged and initialisation still finishes.
            try
            {
                IReplacebleObject obj = (IReplacebleObject)objectArray[i];
                if (i == 0)
                {
                    obj.prevEight = (IReplacebleObject)objectArray[objectArray.Count - 1];
                    obj.nextEight = (IReplacebleObject)objectArray[i + 1];
                }
                else if (i == (objectArray.Count - 1))
                {
                    obj.prevEight = (IReplacebleObject)objectArray[i - 1];
                    obj.nextEight = (IReplacebleObject)objectArray[0];
                }
                else
                {
                    obj.prevEight = (IReplacebleObject)objectArray[i - 1];
                    obj.nextEight = (IReplacebleObject)objectArray[i + 1];
                }

            }
            catch (Exception e)
            {
                   Debug.LogException(e);
            }
        }

        prevPosition = newStartPos;
        oneObjectSize = newSize;
        if (startUpdatePosNew == -1)
        {
            startUpdatePos = objectArray.Count / 2;
        }
        else
        {
            startUpdatePos = startUpdatePosNew;
        }

        // Stacks tiles from newStartPos upward in list order, so tile 0 lands on the start index
        // and the lookup below finds it if it is active.
        forceUpdateAll();

        activeUserPositionObject = recountUserPos(newStartPos);
    }

    public void forceUpdateAll()
    {
        if (objectArray == null) return;
        int actualPos = (int)prevPosition;
        for (int i = 0; i < objectArray.Count; i++)
        {
            IReplacebleObject box = (IReplacebleObject)objectArray[i];

            // With prevPosition 3 and 10 tiles, the indexes become 3 to 12; objectPosition is set
            // before updateItem, so the hook sees the new index on the tile.
            int newLow = actualPos + i;
            box.transform.position = newPositionFor(newLow);
            box.objectPosition = newLow;

            updateItem(box, newLow);
        }
    }

    public override void customUpdate()
    {
        updateFunction();
    }

    /**
     * Kiedy gracz wchodzi na jeden z ojektow(IReplacebleObject) trzeba wykonac(IMapReplacebleController::updateUserDown, IMapReplacebleController::updateUserUp), ktore updatuje ustawienia w zaleznosci czy gracz wszedl na platforme, czy zszedl
     * Funkcje wywolywane w updateFunction, w zaleznosci od actualPos(akutalna pozycja obiektu w liscie)
    */
    protected void updateFunction()
    {
        // When the index changed, this call has already moved prevPosition and fired the user
        // hooks, so the checks below read the new index.
        IMapMoveDirection moveD = checkIfNeedToUpdate();

        if (moveD == IMapMoveDirection.MoveNone)
        {
            return;
        }

        if (moveD == IMapMoveDirection.MoveUp)
        {
            IReplacebleObject box = getLowestObject();

            // Example with 10 tiles at 0..9 and startUpdatePos 5: reaching index 6 moves tile 0 to
            // 10, while reaching 5 moves nothing.
            if (startUpdatePos >= prevPosition)
            {
                return;
            }

            // Because the indexes are consecutive, the lowest index plus Count is one past the
            // current highest.
            int newLow = box.objectPosition + objectArray.Count;
            box.transform.position = newPositionFor(newLow);
            // updateItem runs before objectPosition changes, so inside the hook the tile still
            // holds its old index and newPosition holds the new one.
            updateItem(box, newLow);
            box.objectPosition = newLow;
        }
        else if (moveD == IMapMoveDirection.MoveDown)
        {
            IReplacebleObject box = getHighestObject();

            // The mirror of going up: no recycling while the player index is below startUpdatePos,
            // so a step back down returns the tile that the step up moved.
            if (startUpdatePos > prevPosition)
            {
                return;
            }

            // With tiles at 1..10, stepping back from 6 to 5 sends tile 10 to index 0.
            int newHigh = box.objectPosition - objectArray.Count;
            box.transform.position = newPositionFor(newHigh);
            updateItem(box, newHigh);
            box.objectPosition = newHigh;
        }
    }

    public virtual void updateItem(IReplacebleObject objectToUpdate, int newPosition)
    {

    }

    public virtual void updateUserDown(IReplacebleObject objectToUpdate, int newPosition)
    {

    }

    public virtual void updateUserUp(IReplacebleObject objectToUpdate, int newPosition)
    {
        
    }

    public virtual void updateItemWherePlayerIs(IReplacebleObject objectToUpdate, int playerActivePos)
    {
        
    }

    public virtual void updateItemWherePlayerWas(IReplacebleObject objectToUpdate)
    {

    }

    public virtual Vector3 newPositionFor(int newPosition)
    {
        // Tile centres are spaced by the height minus 0.03, so neighbours overlap slightly: with
        // height 1, index 0 sits at y 0.47 and index 1 at 1.44. z is fixed at 2.
        return new Vector3(0, (float)((double)oneObjectSize.y * (newPosition + 1) - oneObjectSize.y / 2d - (newPosition + 1) * 0.03), 2f);
    }

    public virtual double getObjectHeight()
    {
        // Matches the spacing in newPositionFor, so dividing a y value by this gives the tile
        // index.
        return oneObjectSize.y - 0.03;
    }

    public IReplacebleObject getUserPositionObject()
    {
        return activeUserPositionObject;
    }

    public IMapMoveDirection checkIfNeedToUpdate()
    {
        // Rounds down, so positions from 0 up to one height map to index 0 and just below 0 to -1.
        int actualUserPos = (int)Math.Floor(movableObject.position.y / getObjectHeight());
        // On a change, the old tile is notified first, then prevPosition and the active tile are
        // replaced, and then updateUserUp or updateUserDown receives the new tile, which may be
        // null. Example: with height 1, y 2.0 divides to 2.06, giving index 2.
        if (actualUserPos > prevPosition)
        {
            updateItemWherePlayerWas(activeUserPositionObject);
            prevPosition = actualUserPos;
            activeUserPositionObject = recountUserPos(actualUserPos);
            updateUserUp(activeUserPositionObject, actualUserPos);
            return IMapMoveDirection.MoveUp;
        }
        else if (actualUserPos < prevPosition)
        {
            updateItemWherePlayerWas(activeUserPositionObject);
            prevPosition = actualUserPos;
            activeUserPositionObject = recountUserPos(actualUserPos);
            updateUserDown(activeUserPositionObject, actualUserPos);
            return IMapMoveDirection.MoveDown;
        }

        // With no change, the hook receives a fresh lookup on every call rather than the cached
        // activeUserPositionObject.
        updateItemWherePlayerIs(recountUserPos(actualUserPos), actualUserPos);
        return IMapMoveDirection.MoveNone;
    }

    public int getObjectsSize()
    {
        if (objectArray == null)
        {
            return 0;
        }
        return objectArray.Count;
    }

    public long getPrevPos()
    {
        return prevPosition;
    }

    protected IReplacebleObject recountUserPos(long userPosition)
    {
        // Returns the first active tile at that index, or null when none matches or no tile was
        // added.
        if (objectArray == null) return null;
        for (int i = 0; i < objectArray.Count; i++)
        {
            IReplacebleObject box = (IReplacebleObject)objectArray[i];
            if (!box.isActiveAndEnabled)
            {
                continue;
            }
            if (box.objectPosition == userPosition)
            {
                return box;
            }
        }

        return null;

    }

    public IReplacebleObject getLowestObject()
    {
        if (objectArray == null)
        {
            return null;
        }

        // Element 0 is the starting candidate even when inactive; other tiles count only when
        // active, and ties keep the earlier tile.
        IReplacebleObject output = (IReplacebleObject)objectArray[0];
        for (int i = 1; i < objectArray.Count; i++)
        {
            var actual = (IReplacebleObject)objectArray[i];
            if (!actual.isActiveAndEnabled)
            {
                continue;
            }
            if (output.objectPosition > actual.objectPosition)
            {
                output = actual;
            }
        }

        return output;
    }

    public IReplacebleObject getHighestObject()
    {
        if (objectArray == null)
        {
            return null;
        }

        // Same scan as getLowestObject with the comparison reversed.
        IReplacebleObject output = (IReplacebleObject)objectArray[0];
        for (int i = 1; i < objectArray.Count; i++)
        {
            var actual = (IReplacebleObject)objectArray[i];
            if (!actual.isActiveAndEnabled)
            {
                continue;
            }
            if (output.objectPosition < actual.objectPosition)
            {
                output = actual;
            }
        }

        return output;
    }
}
