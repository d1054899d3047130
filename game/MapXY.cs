/*
 * Builds the recyclable tile pool. Awake sets the object size, lets the subclass adjust mapX in
 * onAwake, then clones the template Field mapX * mapY times under worldParentObj. updateItem
 * re-inits a tile for a new grid position, negating y and clearing transient states at the new
 * cell.
 */
using UnityEngine;
public abstract class MapXY : IMapXYReplaceable
{
    public GameObject worldParentObj;
    public Field oneLineXObj;

    private void Awake()
    {
        oneObjectSize = Game.worldBoxSize;
        onAwake();
        createGameWorld();
    }

    public abstract void onAwake();

    /// <summary>
    /// Each clone starts at cell 0,0 without clearing any state. The template is deactivated after
    /// cloning, and initReplacebleList runs only after every tile has been added.
    /// </summary>
    protected void createGameWorld()
    {
        updateNumberPerSecond = 1;
        prevPositionX = 0;
        prevPositionY = 0;
        int maxO = mapX * mapY;
        for (int i = 0; i < maxO; i++)
        {
            GameObject go = Instantiate(oneLineXObj.gameObject);
            Field f = go.GetComponent<Field>();
            f.initAsField(0, 0, false);
            addObject(f);
            go.transform.SetParent(worldParentObj.transform);
            go.transform.localScale = new Vector3(1f, 1f, 1f);
            go.SetActive(true);
        }
        oneLineXObj.gameObject.SetActive(false);
        initReplacebleList();

    }

    /// <summary>
    /// Tiles sit at z = 2.
    /// </summary>
    protected override Vector3 newPositionFor(int newPositionX, int newPositionY)
    {
        return new Vector3(oneObjectSize.x * newPositionX, oneObjectSize.y * newPositionY, 2f);
    }

    /// <summary>
    /// Casting truncates toward zero. For example, x = 5.7 with width 1 gives 5, and -0.5 gives 0.
    /// A full update follows.
    /// </summary>
    public void repositionWorld()
    {
        prevPositionX = (int)(movableObject.position.x / getObjectWidth());
        prevPositionY = (int)(movableObject.position.y / getObjectHeight());
        forceUpdateAll();
    }

    public override void updateItem(IReplacebleXYObject objectToUpdate, int newPosX, int newPosY)
    {
        if (objectToUpdate == null)
            return;
        Field field = (Field)objectToUpdate;
        field.initAsField(newPosX, -newPosY, true);
    }
}
