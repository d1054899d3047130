/*
 * Recycles a fixed pool of tiles along one axis around a moving transform, leaving the axis to
 * subclasses. Tiles are registered with addObject, then initReplacebleList links them into a ring
 * through prevEight and nextEight and lays them out. Update calls onUpdate every frame and, a few
 * times a second, calls customUpdate, which runs the subclass updateFunction. That function
 * compares the mover's tile index with prevPosition and moves the lowest or highest tile to the
 * far end. The empty virtual hooks let subclasses react when a tile gets a new index or when the
 * mover enters or leaves a tile.
 */
using System.Collections;
using UnityEngine;

public abstract class IMapReplaceableBase : IReplacebleObject
{
    /// <summary>
    /// Tiles in registration order; each tile's list index equals its objectID.
    /// </summary>
    protected ArrayList objectArray;
    protected IReplacebleObject activeUserPositionObject;
    public Transform movableObject;

    [HideInInspector]
    public float offsetStatic = 0f;

    /// <summary>
    /// Tile index the mover was last seen in; initReplacebleList overwrites the start value before
    /// any direction check compares against it.
    /// </summary>
    protected long prevPosition = -999999;
    public Vector2 oneObjectSize = Vector2.one;

    /// <summary>
    /// Set by initReplacebleList; passing -1 there picks Count / 2, e.g. 4 for a pool of 9 tiles.
    /// </summary>
    [HideInInspector]
    public int startUpdatePos = -1;
    /// <summary>
    /// Calls to customUpdate per second; with 4 the gap between calls is 0.25 s.
    /// </summary>
    protected float updateNumberPerSecond = 4f;
    protected float timerWaiting = 0f;
    protected int frameNumber = 0;


    /// <summary>
    /// Call this for every tile before initReplacebleList; the list is created on the first call.
    /// </summary>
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
        timerWaiting = 0f;
        // Links each tile to its neighbours with wraparound, so for tiles A, B, C, A.prev is C and
        // C.next is A. This needs at least two tiles, because index 0 reads element 1.
        for (int i = 0; i < objectArray.Count; i++)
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

        // Stored before layout so the first direction check compares against the starting index.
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

        recountNewPositionOfBoxs();

        // Finds the active tile that the layout put at the starting index, or null if there is
        // none.
        activeUserPositionObject = recountUserPos(newStartPos);
    }

    public void forceUpdateAll()
    {
        if (objectArray == null) return;
        // Lays tiles out in list order from prevPosition upward: with prevPosition 5 and three
        // tiles, they get 5, 6 and 7. objectPosition is set before updateItem, so the hook also
        // sees the new index on the tile.
        int actualPos = (int)prevPosition;
        for (int i = 0; i < objectArray.Count; i++)
        {
            IReplacebleObject box = (IReplacebleObject)objectArray[i];

            int newLow = actualPos + i;
            box.transform.position = newPositionFor(newLow);
            box.objectPosition = newLow;

            updateItem(box, newLow);
        }
    }

    void Update()
    {
        onUpdate();
        // Unscaled time keeps the rate steady when Time.timeScale is changed or set to zero.
        timerWaiting -= Time.unscaledDeltaTime;
        if (timerWaiting <= 0)
        {
            // The timer is reset rather than carrying leftover time over, so one long frame still
            // gives only one call.
            timerWaiting = (1f / updateNumberPerSecond);
            frameNumber++;
            customUpdate();
            // customUpdate sees values up to 1001, after which the counter restarts from 0.
            if (frameNumber > 1000)
            {
                frameNumber = 0;
            }
        }
    }

    protected abstract void updateFunction();
    protected abstract Vector3 newPositionFor(int newPosition);
    public abstract IMapMoveDirection checkIfNeedToUpdate();
    public abstract void forceUpdateOnlyPosition();
    public abstract void recountNewPositionOfBoxs();

    protected virtual void onUpdate() { }

    public virtual void initAsLine(long newLine) { }

    public virtual void customUpdate()
    {
        updateFunction();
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


    public virtual double getObjectWidth()
    {
        return oneObjectSize.x;
    }

    public virtual double getObjectHeight()
    {
        return oneObjectSize.y;
    }

    public IReplacebleObject getUserPositionObject()
    {
        return activeUserPositionObject;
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
        // Linear scan for the first active tile whose index equals userPosition; returns null when
        // nothing matches or no tile was added.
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

        // Element 0 is the starting candidate whether or not it is active; later elements count
        // only when active, and ties keep the earlier tile. An empty list throws on this first
        // read.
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
