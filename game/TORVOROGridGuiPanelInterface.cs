/*
 * Builds a UIGrid from clones of one template object, then refreshes, shows or hides those clones
 * by index. The instance methods fill each item through subclass hooks, and the static methods do
 * the same through delegates. gridItemList holds the clones in creation order, and an item's
 * position in that list is the index passed to every hook. The grid must be created first, because
 * the update methods return at once while the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class TORVOROGridGuiPanelInterface : TORVOROGuiPanelInterface
{
	public UIGrid gridPanel;
	public GameObject oneGridItem;
	protected List<GameObject> gridItemList = new List<GameObject>();

	public TORVOROGridGuiPanelInterface()
	{}
	
	protected void createGridWith(int count, bool activeFromBegining)
	{
		// Returns early when the list already holds exactly count items; otherwise only the
		// missing tail is cloned, so the grid grows but never shrinks here. Example: with 3 items
		// and count 5, ids 3 and 4 are cloned; with count 2 nothing is cloned, but sorting and
		// Reposition still run.
		if(gridPanel == null || (gridItemList != null && gridItemList.Count > 0 && gridItemList.Count == count))
		{
			return;
		}
		
		int start = 0;
		if(gridItemList != null)
		{
			start = gridItemList.Count;
		}
		for(int id = start; id < count; id++)
		{
			GameObject item = Instantiate(oneGridItem, Vector3.zero, Quaternion.identity);
			OnCreateButton(item, id);
			
			item.SetActive(activeFromBegining);
			item.transform.SetParent(gridPanel.transform);
			item.transform.localScale = Vector3.one;
			gridItemList.Add(item);
		}
		addCustomSorting();
		gridPanel.Reposition();
		
		// The template is hidden after cloning, so on later calls OnCreateButton receives an
		// inactive clone, and only the following SetActive applies activeFromBegining.
		oneGridItem.SetActive(false);
	}
	
	protected virtual void addCustomSorting()
	{
	}
	
	protected int getCountOfGrid()
	{
		if(gridItemList == null)
		{
			return 0;
		}
		
		return gridItemList.Count;
	}

	protected void updateGrid()
	{
		if(gridPanel == null || gridItemList == null || gridItemList.Count == 0)
		{
			return;
		}
		
		int id = 0;
		foreach(GameObject g in gridItemList)
		{
			// A null entry still advances id, so each index stays equal to the item's list
			// position.
			if(g == null)
			{
				id++;
				continue;
			}
			
			OnUpdateButton(g, id);
			id++;
		}
		gridPanel.Reposition();
	}
	
	public GameObject getObjectAt(int id)
	{
		if(gridPanel == null || gridItemList == null || gridItemList.Count <= id || id < 0)
		{
			return null;
		}
		
		return gridItemList[id];
	}
	
    protected void updateGridToCount(int newCount)
    {
		if(gridPanel == null || gridItemList == null || gridItemList.Count == 0)
		{
			return;
		}
		
        TORVOROBaseAbstract.d("Should be count of grid: " + newCount + " IS: " + gridItemList.Count);
        
		int id = 0;
		GameObject before = null;
		foreach(GameObject g in gridItemList)
		{
			if(g == null)
			{
				id++;
				// A null entry breaks the chain, so the next item is passed null as its previous
				// item.
				before = null;
				continue;
			}
			
			// Items below newCount are reattached to the grid, shown and updated through both
			// hooks, and the second hook also receives the item before it. The rest are moved
			// under this panel and hidden. Example: with 5 items and newCount 3, ids 0 to 2 are
			// shown and ids 3 and 4 are moved away. No items are created here, so a newCount above
			// the list size shows only the items that exist.
			if(id < newCount)
			{
                g.transform.SetParent(gridPanel.transform);
				g.SetActive(true);
				g.transform.localScale = Vector3.one;
                
				OnUpdateButton(g, id);
				OnUpdateButton(g, before, id);
			}
			else
			{
                g.transform.SetParent(gameObject.transform);
				g.SetActive(false);
			}

			before = g;
			id++;
		}

        TORVOROBaseAbstract.d("Updated grid count to: " + gridItemList.Count);
        
		gridPanel.hideInactive = true;
		gridPanel.Reposition();
		gridPanel.enabled = true;
    }
	
	protected virtual void OnCreateButton(GameObject newButton, int position){}
	protected virtual void OnUpdateButton(GameObject updateButton, int position){}
	protected virtual void OnUpdateButton(GameObject updateButton, GameObject prevUpdatedButton, int position){}

	public static void createGridWith(UIGrid gridPanel, GameObject oneGridItem, ref List<GameObject> gridItemList, int count, bool activeFromBegining, OnCreateButton createDelegate)
	{
		if(gridPanel == null || (gridItemList != null && gridItemList.Count > 0 && gridItemList.Count == count))
		{
			return;
		}
		
		int start = 0;
		if(gridItemList != null)
		{
			start = gridItemList.Count;
		}
		for(int id = start; id < count; id++)
		{
			GameObject item = Instantiate(oneGridItem, Vector3.zero, Quaternion.identity);
			
			if(createDelegate != null)
			{
				createDelegate(item, id);
			}
			
			item.SetActive(activeFromBegining);
			item.transform.SetParent(gridPanel.transform);
			item.transform.localScale = Vector3.one;
			gridItemList.Add(item);
		}
		
		gridPanel.hideInactive = true;
		gridPanel.Reposition();
		gridPanel.enabled = true;
		
		oneGridItem.SetActive(false);
	}

    public static void updateGridToCount(UIGrid gridPanel, ref List<GameObject> gridItemList, int newCount, OnUpdateButton updateDelegate)
    {
		if(gridPanel == null || gridItemList == null || gridItemList.Count == 0)
		{
            TORVOROBaseAbstract.d("There is no children !!!!");
			return;
		}
		
		int id = 0;
		foreach(GameObject g in gridItemList)
		{
			if(g == null)
			{
				id++;
				continue;
			}
			
			if(id < newCount)
			{
                g.transform.SetParent(gridPanel.transform);
				g.SetActive(true);
				
				if(updateDelegate != null)
				{
					updateDelegate(g, id);
				}
			}
			else
			{
                // Unlike the instance version, hidden items stay under the grid, and hideInactive
                // keeps them out of the layout.
                g.transform.SetParent(gridPanel.transform);
				g.SetActive(false);
			}
            
			id++;
		}

		gridPanel.hideInactive = true;
		gridPanel.Reposition();
		gridPanel.enabled = true;
    }

	public static void updateGrid(UIGrid gridPanel, ref List<GameObject> gridItemList, OnUpdateButton updateDelegate)
	{
		if(gridPanel == null || gridItemList == null || gridItemList.Count == 0)
		{
            TORVOROBaseAbstract.d("There is no children !!!!");
			return;
		}
		
		int id = 0;
		foreach(GameObject g in gridItemList)
		{
			if(g == null)
			{
				id++;
				continue;
			}
			
			if(updateDelegate != null)
			{
				updateDelegate(g, id);
			}
			
			id++;
		}
		
		gridPanel.Reposition();
	}
}
