/*
 * Recycles a fixed pool of button objects to show a horizontally scrolling list of any length
 * inside an NGUI UIScrollView. createGrid clones the template into the pool. While the grid moves,
 * updateTable computes the first index to show from the scroll offset and gives the pool
 * consecutive indices; each object goes to its cell and the parent panel fills it. reupdate sizes
 * the collider and moves firstObj and lastObj to the two ends of the full list, using the count
 * from getCountOfGrid.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class TORVOROInfinityHorizontalGridScript : MonoBehaviour
{
    public int startNumberOfItems = 10;
    public float cellWidth = 80.0f;
    public float cellHeight = 400;
    public float topPadding = 30f;
    public float bottomPadding = 20f;
    
    private UIScrollView scrollMain;
    private BoxCollider gridCollider;
    public GameObject lastObj;
    public GameObject firstObj;
    private List<TORVOROButtonBaseScript> objectList = new List<TORVOROButtonBaseScript>();
    TORVOROHorizontalGridGuiPanelInterface parentUI;

    protected float totalWidth;

    public bool IsMoving = false;

    private bool prevIsMoving = true;

    private float _lastX;

    private float startTopY;

    private bool wasCreated = false;

    public void resetPosition()
    {
        BelteRexV2.resetScrollView(this, scrollMain);
    }

    public void refresh()
    {
        updateTable();
    }


    public void scrollToPosition(int pos)
    {
        // Position 0 resets the scroll view instead of searching for a button.
        if (pos == 0)
        {
            resetPosition();
            return;
        }
        TORVOROButtonBaseScript btn = getObjectByBtnId(pos);
        if (btn == null)
        {
            TORVOROBaseAbstract.e("Object for scrolling is null - " + pos);
            return;
        }
        if (NGUITools.GetActive(this))
        {

            // Moves the scroll content by the button's negated world x. When the grid is inactive,
            // the same move is posted through TORVOROThread.onPostStart with an argument of 50.
            scrollMain.MoveAbsolute(new Vector3(-btn.gameObject.transform.position.x, 0, 0));
            scrollMain.UpdatePosition();
        }
        else
        {
            TORVOROThread.onPostStart(this, 50, delegate
            {

                scrollMain.MoveAbsolute(new Vector3(-btn.gameObject.transform.position.x, 0, 0));
                scrollMain.UpdatePosition();
            });
        }
    }


    public TORVOROButtonBaseScript getObjectAt(int pos)
    {
        if (pos < 0 || pos >= objectList.Count)
            return null;
        return objectList[pos];
    }

    public TORVOROButtonBaseScript getObjectByBtnId(int pos)
    {
        // Only pooled buttons are searched, so an id that is not currently shown returns null and
        // scrollToPosition logs an error.
        for (int i = 0; i < startNumberOfItems; i++)
        {
            TORVOROButtonBaseScript sc = getObjectAt(i);
            if (sc == null)
                continue;
            if (sc.getBtnId() == pos)
                return sc;
        }
        return null;
    }

    void OnCreateButton(TORVOROButtonBaseScript createObj, int position)
    {
        createObj.setBtnPosition(position);
        createObj.setBtnId(position);
        parentUI.OnCreateButton(createObj, position);
    }

    void Update()
    {
        if (!wasCreated)
            return;
        if (transform.position.x != _lastX)
        {
            IsMoving = true;
            _lastX = transform.position.x;
        }
        else
        {
            prevIsMoving = IsMoving;
            IsMoving = false;
        }

        // Update our grid if we're moving or if we just quit moving
        // Note that this will always be true for one frame after the grid stops moving.
        if (IsMoving || prevIsMoving != IsMoving)
        {
            updateTable();
        }
    }

    private void updateTable()
    {
        if (scrollMain == null || scrollMain.panel == null)
            return;
        // Dividing the scroll offset by cellWidth gives the cell at the view edge, and the start
        // then moves three cells earlier to keep a margin. For example, offset 400 with cellWidth
        // 80 gives 5, so the pool starts at index 2. If the original index already passes the item
        // count, the start moves back three more cells.
        float val = (scrollMain.panel.transform.localPosition.x + this.transform.localPosition.x) / cellWidth;
        int idx = (int)val;

        idx -= 3;
        if (idx + 3 > getCount())
            idx -= 3;
        int poolIndex = 0;
        for (int i = idx; i <= idx + startNumberOfItems; i++)
        {
            TORVOROButtonBaseScript script = getObjectAt(poolIndex);
            if (script == null)
                continue;
            poolIndex++;
            updateItemAndPosition(script, i);
        }
    }

    private void updateItemAndPosition(TORVOROButtonBaseScript instance, int newIdx)
    {
        // An index outside 0 to count-1 parks the object at the origin, hides it and clears its
        // ids with disableBtn, so getObjectByBtnId no longer finds it.
        if (newIdx < 0 || newIdx >= getCount())
        {
            instance.gameObject.transform.localPosition = Vector3.zero;
            instance.name = "Item Disabled";
            instance.gameObject.SetActive(false);
            instance.disableBtn();
        }
        else
        {
            // Items run toward negative x: index 2 with cellWidth 80 and topPadding 30 sits at x =
            // -190.
            Vector3 pos = new Vector3(newIdx * -cellWidth - topPadding, 0, 0);
            instance.transform.localPosition = pos;
            instance.gameObject.SetActive(true);
            OnCreateButton(instance, newIdx);
        }
    }

    public void createGrid(GameObject oneItem, TORVOROHorizontalGridGuiPanelInterface parent)
    {
        if (wasCreated)
            return;
        // Records firstObj's y before reupdate moves it, so both end objects keep that vertical
        // position.
        startTopY = firstObj.transform.localPosition.y;
        parentUI = parent;
        wasCreated = true;
        if (scrollMain == null)
        {
            scrollMain = gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();
            gridCollider = GetComponent<BoxCollider>();
        }

        if (startNumberOfItems < 4)
            startNumberOfItems = 4;

        for (int i = 0; i < startNumberOfItems; i++)
        {
            GameObject newItem = Instantiate(oneItem, Vector3.zero, Quaternion.identity);
            newItem.SetActive(true);
            newItem.transform.SetParent(this.transform);
            newItem.transform.localScale = Vector3.one;
            TORVOROButtonBaseScript btnBaseScript = newItem.GetComponent<TORVOROButtonBaseScript>();
            if (btnBaseScript == null)
            {
                TORVOROBaseAbstract.e("btnBaseScript is not an instance of TORVOROButtonBaseScript");
                // Returns after logging, with wasCreated already set, so a later createGrid call
                // returns at once.
                return;
            }
            objectList.Add(btnBaseScript);
            updateItemAndPosition(btnBaseScript, i);
        }

        oneItem.SetActive(false);

        reupdate();
    }

    void Start()
    {
        if (scrollMain == null)
        {
            scrollMain = gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();
            gridCollider = GetComponent<BoxCollider>();
        }

        reupdate();
    }

    public void reupdate()
    {
        // Does nothing unless the collider and both end objects exist.
        if (gridCollider == null || firstObj == null || lastObj == null) return;
        wasCreated = false;
        // For example, 20 items with cellWidth 80 and paddings of 30 and 20 give totalWidth 1650,
        // so the collider is 1750 wide and centred at x = -785, over items that run toward
        // negative x.
        totalWidth = cellWidth * getCount() + topPadding + bottomPadding;
        gridCollider.size = new Vector3(totalWidth + 100, cellHeight * 2, 1);
        gridCollider.center = new Vector3(totalWidth * -0.5f + cellWidth * 0.5f, 0, 1);

        // firstObj goes to topPadding plus half a cell and lastObj to -totalWidth plus half a
        // cell.
        firstObj.transform.localPosition = new Vector3(topPadding + cellWidth * 0.5f, startTopY, 1);
        lastObj.transform.localPosition = new Vector3(-totalWidth + cellWidth * 0.5f, startTopY, 1);
        resetPosition();
        wasCreated = true;
        
    }

    private int getCount()
    {
        // With no parent panel the count is 0, so updateItemAndPosition treats every index as out
        // of range.
        if (parentUI == null)
            return 0;
        return parentUI.getCountOfGrid();
    }
}
