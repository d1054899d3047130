/*
 * Builds a fixed X by Y grid of map tiles once, then re-places them around movableObject on each
 * custom update while the map is shown. enableMapPreview pauses game time, raises the update rate
 * to 30, swaps the main camera for the map objects, and puts the player marker and movableObject
 * at the real player's position. disableMapPreview undoes the swap and drops the rate to 1. Awake
 * builds the grid and then hides the map, so oneField and the other references must be set
 * beforehand. get returns the last instance to run Awake.
 */
using System.Collections;
using UnityEngine;

public class MapWorld : CustomTimeRefreshScript {
    public GameObject mapWorld;
    private static MapWorld _instance = null;
    public GameObject playerObject;
    public Transform realPlayerObject;
    public GameObject mainCamera;
    public GameObject movableObject;
    public GameObject oneField;
    private System.Collections.ArrayList arrayFields;
    public int X = 13;
    public int Y = 13;
    /// <summary>
    /// Half the grid size, so the grid centres on movableObject's cell: X=13 gives 6, covering
    /// cells x-6 to x+6.
    /// </summary>
    private int halfX = 6;
    private int halfY = 6;

    public int getDeep() {
        // Truncates toward zero and, unlike the row in updateFields, is not negated.
        return (int)(movableObject.transform.position.y/Game.worldBoxSize.y);
    }

    public void enableMapPreview()
    {
        Time.timeScale = 0;     // pause game
        updateNumberPerSecond = 30f;
        // Recomputed here as well as in Awake, because X and Y are public and can change.
        halfX = (X-1)/2;
        halfY = (Y-1)/2;

        mapWorld.SetActive(true);
        playerObject.SetActive(true);
        mainCamera.SetActive(false);
        movableObject.SetActive(true);
        playerObject.transform.position = new Vector3(realPlayerObject.position.x, realPlayerObject.position.y, 2);
        onShowPlayer();
        updateFields();
        updateFields();
    }
    public void disableMapPreview()
    {
        updateNumberPerSecond = 1;
        mapWorld.SetActive(false);
        playerObject.SetActive(false);
        movableObject.SetActive(false);
        mainCamera.SetActive(true);
    }

    void Awake() {
        _instance = this;
        mainCamera = Camera.main.gameObject;
        updateNumberPerSecond = 1;
        halfX = (X-1)/2;
        halfY = (Y-1)/2;
        createFields();
        disableMapPreview();
    }
    public override void customUpdate() {
        // When the map is hidden, no tile work is done.
        if (!mapWorld.gameObject.activeSelf)
            return;
        updateFields();
    }
    public void updateFields() {
        try {
            int x = (int)(movableObject.transform.position.x/Game.worldBoxSize.x);
            // Negated so rows count upward while moving down. posY below stays positive, and the
            // distance uses -posY to get back to world space.
            int y = (int)(movableObject.transform.position.y/Game.worldBoxSize.y )*-1;
            int currentX = x-halfX;
            int currentY = y-halfY;
            int startY = currentY;
            for(int i = 0; i < X; i++) {
                currentY = startY;
                for(int j = 0; j < Y; j++) {
                    MapFieldScript field = (MapFieldScript)(((System.Collections.ArrayList)arrayFields[i])[j]);
                    double posX = (double)currentX*Game.worldBoxSize.x;
                    double posY = (double)currentY*Game.worldBoxSize.y;
                    field.setFieldAs(Game.getMineralTypeInField(currentX,currentY), posX, posY, Vector3.Distance(playerObject.transform.position, new Vector3((float)posX,(float)-posY,1f)),currentX,currentY,
                    movableObject.transform.position.y < realPlayerObject.transform.position.y ? false : true
                    );
                    currentY++;
                }
                currentX++;
            }
        } catch(System.Exception e) {
            Debug.LogException(e);
        }
    }
    private void createFields() {
        // A list of X columns, each a list of Y tiles, read as arrayFields[i][j] in updateFields.
        arrayFields = new System.Collections.ArrayList();
        for(int i = 0; i < X; i++) {
            ArrayList list = new ArrayList();
            for(int j = 0; j < Y; j++) {
                GameObject fieldGameObject = GameObject.Instantiate(oneField);
                fieldGameObject.SetActive(true);
                MapFieldScript field = fieldGameObject.GetComponent<MapFieldScript>();
                // Uses grid indices as the first position, zero distance and false, until
                // updateFields places the tile.
                field.setFieldAs(Game.getMineralTypeInField(i,j), i,j,0,i,j,false);
                field.transform.SetParent(mapWorld.transform);
                list.Add(field);
            }
            arrayFields.Add(list);
        }
        // The template is hidden after cloning, so only the clones appear in the map.
        oneField.SetActive(false);
    }

    public void onShowPlayer()
    {
        // Keeps the marker's x and y, but sets z to -10.
        movableObject.transform.position = new Vector3(playerObject.transform.position.x, playerObject.transform.position.y, -10);
    }

    public static MapWorld get() {
        return _instance;
    }
}
