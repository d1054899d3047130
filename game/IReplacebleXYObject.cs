/*
 * A grid tile with a column and a row index; logObject prints its id, indices and world x and y,
 * and returns them.
 */
using UnityEngine;

public class IReplacebleXYObject : MonoBehaviour {
    //position on tabble
    public int objectID = -1;
    public int objectPositionX = 0;
    public int objectPositionY = 0;

    public string logObject() {
        string s = "ID: " + objectID + " POS: " + objectPositionX + " " + objectPositionY + " VPOS " + transform.position.x + " " + transform.position.y;
        Debug.Log(s);
        return (s);
    }
    /// <summary>
    /// Empty hook that subclasses override to reset the tile.
    /// </summary>
    public virtual void clearObject() {
        
    }
}
