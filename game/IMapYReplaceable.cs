/*
 * Recycles a fixed pool of tiles stacked along y so they keep covering the rows around
 * movableObject as it moves. The row index is floor(y / tile height). checkIfNeedToUpdate compares
 * that index with prevPosition, and updateFunction then moves one tile from the far end of the
 * pool to the near end by shifting its objectPosition by the pool size. forceUpdateOnlyPosition
 * and recountNewPositionOfBoxs instead lay out every tile afresh around the current row.
 */
using UnityEngine;

public class IMapYReplaceable : IMapReplaceableBase {
    
    protected override void updateFunction() {
        IMapMoveDirection moveDirection = checkIfNeedToUpdate();
        if (IMapMoveDirection.MoveNone == moveDirection) {
            return;
        }
        if (IMapMoveDirection.MoveUp == moveDirection) {
            IReplacebleObject userDown = getLowestObject();
            // Moving up sends the lowest tile just above the highest: with 5 tiles and the lowest
            // at row 3, it goes to row 8.
            int newPos = userDown.objectPosition + objectArray.Count;
            userDown.transform.position = newPositionFor(newPos);
            updateItem(userDown, newPos);
            userDown.objectPosition = newPos;
        } else if (IMapMoveDirection.MoveDown == moveDirection) {
            IReplacebleObject userUp = getHighestObject();
            
            int newPos = userUp.objectPosition - objectArray.Count;
            userUp.transform.position = newPositionFor(newPos);
            updateItem(userUp, newPos);
            userUp.objectPosition = newPos;
        }
    }
    protected override Vector3 newPositionFor(int newPosition) {
        // Centres the tile in its row: a height of 2 and row 3 give y = 2*4 - 1 = 7, the middle of
        // 6..8, while x and z stay fixed.
        return new Vector3(offsetStatic, oneObjectSize.y * (newPosition + 1) - oneObjectSize.y / 2, 2);
    }
    public override IMapMoveDirection checkIfNeedToUpdate() {
        // Rounds down, so each index covers one tile height and y just below 0 is index -1.
        int diffY = (int)System.Math.Floor(movableObject.position.y / getObjectHeight());
        if (diffY > prevPosition) {
            // Each call reports at most one step, even if the row index jumped by more, and it
            // refreshes the old and new player rows before returning.
            updateItemWherePlayerWas(activeUserPositionObject);
            prevPosition = diffY;
            activeUserPositionObject = recountUserPos(diffY);
            updateUserUp(activeUserPositionObject, diffY);
            return IMapMoveDirection.MoveUp;
        } else if (diffY < prevPosition) {
            updateItemWherePlayerWas(activeUserPositionObject);
            prevPosition = diffY;
            activeUserPositionObject = recountUserPos(diffY);
            updateUserDown(activeUserPositionObject, diffY);
            return IMapMoveDirection.MoveDown;
        }
        updateItemWherePlayerIs(recountUserPos(diffY), diffY);
        return IMapMoveDirection.MoveNone;
    }
    public override void forceUpdateOnlyPosition() {
        if (objectArray == null) {
            return;
        }
        IReplacebleObject userObj = getLowestObject();
        int diffY = (int)System.Math.Floor(movableObject.position.y / getObjectHeight());
        int newPosUpY = diffY - startUpdatePos;
        userObj.transform.position = newPositionFor(newPosUpY);
        userObj.objectPosition = newPosUpY;
        // Only positions change here and updateItem is not called, which is unlike
        // recountNewPositionOfBoxs.
        checkNext(userObj, newPosUpY, 0);
    }
    private void checkNext(IReplacebleObject userObj, int posNow, int max) {
        // Walks the nextEight chain and gives each follower the next row. It stops after Count - 1
        // steps or at a missing link, so a pool of 5 covers five consecutive rows.
        if (userObj == null || userObj.nextEight == null || max >= (objectArray.Count -1)) {
            return;
        }
        max++;
        IReplacebleObject nextUserObj = userObj.nextEight;
        int newPosUpY = posNow + 1; 
        nextUserObj.transform.position = newPositionFor(newPosUpY);
        nextUserObj.objectPosition = newPosUpY;
        checkNext(nextUserObj, newPosUpY, max);
    }
    public override void recountNewPositionOfBoxs() {
        if (objectArray == null) {
            return;
        }
        // Starts one row lower than forceUpdateOnlyPosition does, and numbers tiles by array index
        // rather than by chain order.
        int startPos = (int)System.Math.Floor(movableObject.position.y / getObjectHeight()) - (startUpdatePos + 1);
        for (int i = 0; i < objectArray.Count; i++) {
            IReplacebleObject boxifyObj = (IReplacebleObject)objectArray[i];
            int newPos = startPos + i;
            boxifyObj.transform.position = newPositionFor(newPos);
            boxifyObj.objectPosition = newPos;
            updateItem(boxifyObj, newPos);
        }
    }
}
