/*
 * Scrolls copies of one object leftward for an endless strip. Start lays countOfClones copies
 * width apart from whenToDissapear. Update moves them only while GameController.mainGS is Run. A
 * copy that passes whenToDissapear jumps ahead by width times the copy count, optionally with a
 * small random height offset.
 */
using System;
using System.Collections;
using UnityEngine;

public class MovableHorizontalArea : MonoBehaviour
{
    public float whenToDissapear = -2;
    public float posY;
    public float width = 1;
    public int countOfClones = 3;
    public GameObject movableObjectToClone;

    public float velocity = 1;

    public bool randHeight;

    public Vector3 scaleChild = new Vector3(0.25f, 0.25f, 1);

    private ArrayList cloneArray;

    // Use this for initialization
    void Start()
    {
        cloneArray = new ArrayList();
        for (int i = 0; i < countOfClones; i++)
        {
            GameObject tile = Instantiate(movableObjectToClone);
            tile.transform.localScale = scaleChild;
            if (!randHeight)
            {
                tile.transform.position = new Vector3(whenToDissapear + width * i, posY, transform.position.z);
            }
            else
            {
                tile.transform.position = new Vector3(whenToDissapear + width * i, posY + groundRandomY(), transform.position.z);
            }
            cloneArray.Add(tile);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameController.mainGS != GameLiveStatus.Run)
        {
            return;
        }

        updateGround();
    }

    private void updateGround()
    {
        foreach (GameObject tileFG in cloneArray)
        {
            tileFG.transform.Translate(-Time.deltaTime * velocity, 0, 0);
            if (tileFG.transform.position.x < whenToDissapear)
            {
                if (!randHeight)
                {
                    // With 3 copies of width 1 starting at -2, the copies sit at -2, -1 and 0; one
                    // reaching -2.05 jumps to 0.95, right behind the last copy.
                    tileFG.transform.position = new Vector3(tileFG.transform.position.x + width * cloneArray.Count, posY, transform.position.z);
                }
                else
                {
                    tileFG.transform.position = new Vector3(tileFG.transform.position.x + width * cloneArray.Count, posY + groundRandomY(), transform.position.z);
                }
            }
        }
    }

    private  float randomNewPosition()
    {
        // The integer Range excludes 5, giving -0.5 to 0.4 in steps of 0.1.
        return UnityEngine.Random.Range(-5, 5) * 0.1f;
    }

    private float groundRandomY()
    {
        // The float Range includes both ends, so offsets fall between -0.02 and 0.02.
        return UnityEngine.Random.Range(-0.2f, 0.2f) * 0.1f;
    }
}
