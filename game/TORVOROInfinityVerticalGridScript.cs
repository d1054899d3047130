/*
 * Shows a long vertical list with a fixed pool of row objects that are moved and refilled as the
 * view scrolls. createGrid instantiates startNumberOfItems rows (at least 4) from a template and
 * binds each to a row index through the parent's OnCreateButton. reupdate sizes the collider and
 * places firstObj and lastObj at the top and bottom of the full list height. Update watches the
 * grid's y position and calls updateTable every frame it moves, plus once on the first still
 * frame. updateTable computes the first row from the scroll offset and rebinds the pool to
 * consecutive rows, hiding rows outside 0..count-1.
 */
using System;
using UnityEngine;

public class TORVOROInfinityVerticalGridScript : MonoBehaviour
{
  private BetterList<TORVOROButtonBaseScript> objectList = new BetterList<TORVOROButtonBaseScript>();
  private UIScrollView scrollMain;
  private BoxCollider gridCollider;
  public GameObject lastObj;
  public GameObject firstObj;
  private TORVOROVerticalGridGuiPanelInterface parentUI;
  protected float totalHeight;
  public int startNumberOfItems = 10;
  public float cellWidth = 500f;
  public float cellHeight = 115f;
  public float topPadding = 30f;
  public float bottomPadding = 20f;
  public bool IsMoving;
  /// <summary>
  /// Starts true, so the first still frame after creation still runs updateTable once.
  /// </summary>
  private bool prevIsMoving = true;
  private float _lastY;
  private float startTopX;
  private bool wasCreated;

  public void resetPosition()
  {
    // Moves the scroll view back to its start position.
    BelteRexV2.resetScrollView(this, this.scrollMain);
  }

  public void scrollToPosition(int pos)
  {
    if (pos == 0)
    {
      this.resetPosition();
    }
    else
    {
      TORVOROButtonBaseScript objectByBtnId = this.getObjectByBtnId(pos);
      if (objectByBtnId == null)
      {
        TORVOROBaseAbstract.e("Object for scrolling is null - " + pos);
      }
      else
      {
        // NGUITools.GetActive checks that the grid is active. When it is not, the move is retried
        // 50 ms later through TORVOROThread.
        if (NGUITools.GetActive(this))
        {
          // Scrolls by the negative world y of the row's object, which brings that row toward the
          // top of the view.
          this.scrollMain.MoveAbsolute(new Vector3(0.0f, -objectByBtnId.gameObject.transform.position.y, 0.0f));
          this.scrollMain.UpdatePosition();
        }
        else
          TORVOROThread.onPostStart(this, 50, () =>
          {
            this.scrollMain.MoveAbsolute(new Vector3(0.0f, -objectByBtnId.gameObject.transform.position.y, 0.0f));
            this.scrollMain.UpdatePosition();
          });
      }
    }
  }

  public TORVOROButtonBaseScript getObjectAt(int pos)
  {
    if (pos < 0 || pos >= this.objectList.size)
      return null;
    return this.objectList[pos];
  }

  public TORVOROButtonBaseScript getObjectByBtnId(int pos)
  {
    // Only the pooled rows are searched, so a row that is not currently bound is not found and
    // scrollToPosition logs it.
    for (int index = 0; index < this.startNumberOfItems; ++index)
    {
      TORVOROButtonBaseScript objectAt = this.getObjectAt(index);
      if (objectAt != null && objectAt.getBtnId() == pos)
        return objectAt;
    }
    return null;
  }

  private void OnCreateButton(TORVOROButtonBaseScript createObj, int position)
  {
    // Position and id are both set to the row index, which is the id that getObjectByBtnId later
    // matches.
    createObj.setBtnPosition(position);
    createObj.setBtnId(position);
    this.parentUI.OnCreateButton(createObj, position);
  }

  public void refresh()
  {
    this.updateTable();
  }

  private void Update()
  {
    if (!this.wasCreated)
      return;
    if (this.transform.position.y != this._lastY)
    {
      this.IsMoving = true;
      this._lastY = this.transform.position.y;
    }
    else
    {
      this.prevIsMoving = this.IsMoving;
      this.IsMoving = false;
    }
    // Returns when still and already still on the previous frame. On the first still frame
    // prevIsMoving is still true, so one final updateTable runs.
    if (!this.IsMoving && this.prevIsMoving == this.IsMoving)
      return;
    this.updateTable();
  }

  private void updateTable()
  {
    if (this.scrollMain == null || this.scrollMain.panel == null)
      return;
    // The first row is the scroll offset divided by cellHeight, truncated, minus 3 rows of slack.
    // Example: offset 230 / 115 gives 2, so firstIndex is -1 and that row is hidden.
    int firstIndex = (int) (((double) this.scrollMain.panel.transform.localPosition.y + (double) this.transform.localPosition.y) / (double) this.cellHeight) - 3;
    // Near the end the window is shifted back 3 more rows. Example: count 10, firstIndex 8, and 11
    // > 10 gives 5.
    if (firstIndex + 3 > this.getCount())
      firstIndex -= 3;
    int poolIndex = 0;
    for (int index = firstIndex; index < firstIndex + this.startNumberOfItems; ++index)
    {
      // Instances are taken in list order; null entries are skipped without advancing poolIndex, so
      // each live instance gets the next index.
      TORVOROButtonBaseScript objectAt = this.getObjectAt(poolIndex);
      if (objectAt != null)
      {
        ++poolIndex;
        this.updateItemAndPosition(objectAt, index);
      }
    }
  }

  private void updateItemAndPosition(TORVOROButtonBaseScript instance, int newIdx)
  {
    // Out-of-range rows are parked at the origin, hidden and disabled rather than destroyed, so
    // they stay in the pool.
    if (newIdx < 0 || newIdx >= this.getCount())
    {
      instance.gameObject.transform.localPosition = Vector3.zero;
      instance.name = "Item Disabled";
      instance.gameObject.SetActive(false);
      instance.disableBtn();
    }
    else
    {
      // Row y is -index * cellHeight - topPadding. Example: row 2 with 115 and 30 sits at -260.
      instance.transform.localPosition = new Vector3(0.0f, newIdx * -this.cellHeight - this.topPadding, 0.0f);
      instance.gameObject.SetActive(true);
      this.OnCreateButton(instance, newIdx);
    }
  }

  public void createGrid(GameObject oneItem, TORVOROVerticalGridGuiPanelInterface parent)
  {
    if (this.wasCreated)
      return;
    // Reads the column x from firstObj before reupdate moves it, so the markers keep their
    // horizontal position.
    this.startTopX = this.firstObj.transform.localPosition.x;
    this.parentUI = parent;
    this.wasCreated = true;
    if (this.scrollMain == null)
    {
      this.scrollMain = this.gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();
      this.gridCollider = this.GetComponent<BoxCollider>();
    }
    // The pool size is raised to at least 4 rows.
    if (this.startNumberOfItems < 4)
      this.startNumberOfItems = 4;
    for (int index = 0; index < this.startNumberOfItems; ++index)
    {
      GameObject go = UnityEngine.Object.Instantiate<GameObject>(oneItem, Vector3.zero, Quaternion.identity);
      go.SetActive(true);
      go.transform.SetParent(this.transform);
      go.transform.localScale = Vector3.one;
      TORVOROButtonBaseScript btnBaseScript = go.GetComponent<TORVOROButtonBaseScript>();
      if (btnBaseScript == null)
      {
        TORVOROBaseAbstract.e("btnBaseScript is not an instance of TORVOROButtonBaseScript");
        // A template without TORVOROButtonBaseScript stops creation midway; wasCreated stays true, so
        // no retry happens.
        return;
      }
      this.objectList.Add(btnBaseScript);
      this.updateItemAndPosition(btnBaseScript, index);
    }
    // The template is hidden only after all clones exist, and the clones were activated
    // individually.
    oneItem.SetActive(false);
    // Runs after parentUI is set, so getCount returns the real number of rows for sizing.
    this.reupdate();
  }

  private void Start()
  {
    if (this.scrollMain == null)
    {
      this.scrollMain = this.gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();
      this.gridCollider = this.GetComponent<BoxCollider>();
    }
    // Called before createGrid, parentUI is null and the count is 0.
    this.reupdate();
  }

  public void reupdate()
  {
    if (this.gridCollider == null || this.firstObj == null || this.lastObj == null)
      return;
    // wasCreated is set true on return whenever the three references exist, so a createGrid call
    // after this returns at its first check.
    this.wasCreated = false;
    // Example: 20 rows * 115 + 30 + 20 = 2350. The collider is then 2450 high with its centre at
    // -1175 + 57.5 = -1117.5.
    this.totalHeight = this.cellHeight * this.getCount() + this.topPadding + this.bottomPadding;
    this.gridCollider.size = new Vector3(this.cellWidth * 2f, this.totalHeight + 100f, 1f);
    this.gridCollider.center = new Vector3(0.0f, (float) ((double) this.totalHeight * -0.5 + (double) this.cellHeight * 0.5), 1f);
    // firstObj and lastObj mark the top and bottom of the content.
    this.firstObj.transform.localPosition = new Vector3(this.startTopX, this.topPadding + this.cellHeight * 0.5f, 1f);
    this.lastObj.transform.localPosition = new Vector3(this.startTopX, -this.totalHeight + this.cellHeight * 0.5f, 1f);
    this.resetPosition();
    this.wasCreated = true;
  }

  private int getCount()
  {
    // Without a parent every row index counts as out of range, so all pooled rows are hidden.
    if (this.parentUI == null)
      return 0;
    return this.parentUI.getCountOfGrid();
  }
}
