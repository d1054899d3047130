/*
 * A tile in the recycled pool: objectPosition is its row, and forceUpdateOnlyPosition gives each
 * nextEight the row after its predecessor's.
 */
using UnityEngine;

public class IReplacebleObject : MonoBehaviour
{
    //position on tabble
    public int objectPosition = 0;

    [HideInInspector]
    public IReplacebleObject nextEight;
    [HideInInspector]
    public IReplacebleObject prevEight;
    public int objectID = -1;

    public string logObject() {
        string s = "ID: " + objectID + " POS: " + objectPosition + 
            " VPOS " + transform.position.x + " " + transform.position.y;
        Debug.Log(s);
        return (s);
    }
}
