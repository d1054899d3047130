using System.Collections;
using UnityEngine;

/// <summary>
/// 2-D version of the recycling map: a fixed pool of mapX × mapY tiles laid out around the moving
/// object. Map x grows to the right and map y grows upward (world rows are -y). Tile i always
/// shows the visible cell whose column is i % mapX and whose row is i / mapX modulo the grid size,
/// so a move only re-points the tiles that fall out of view.
/// </summary>
public abstract class IMapXYReplaceable : MonoBehaviour
{
	protected ArrayList objectArray;
	public Transform movableObject;
	public int mapX = 16;
	public int mapY = 12;
	public Vector2 oneObjectSize = Vector2.one;

	/// <summary>
	/// How many times a second the tiles refresh their cell and run its field actions.
	/// </summary>
	protected int updateNumberPerSecond = 4;
	protected int prevPositionX = 0;
	protected int prevPositionY = 0;
	protected float timerWaiting = 0f;

	/// <summary>
	/// An object's id is its insertion index, which also fixes its column and row in the pool.
	/// </summary>
	public void addObject(IReplacebleXYObject newObject)
	{
		if (objectArray == null)
		{
			objectArray = new ArrayList();
		}
		newObject.objectID = objectArray.Count;
		objectArray.Add(newObject);
	}

	public void initReplacebleList()
	{
		timerWaiting = 0f;
		forceUpdateAll();
	}

	/// <summary>
	/// Places every tile on its cell around prevPositionX/Y and re-initialises it.
	/// </summary>
	public void forceUpdateAll()
	{
		if (objectArray == null)
			return;
		for (int i = 0; i < objectArray.Count; i++)
		{
			IReplacebleXYObject box = (IReplacebleXYObject)objectArray[i];
			box.clearObject();
			placeTile(box, true);
		}
	}

	void Update()
	{
		if (objectArray == null || movableObject == null)
			return;
		// Moves are followed every frame, so the view never runs out of tiles.
		int actualX = (int)(movableObject.position.x / getObjectWidth());
		int actualY = (int)(movableObject.position.y / getObjectHeight());
		if (actualX != prevPositionX || actualY != prevPositionY)
		{
			prevPositionX = actualX;
			prevPositionY = actualY;
			for (int i = 0; i < objectArray.Count; i++)
			{
				placeTile((IReplacebleXYObject)objectArray[i], false);
			}
		}

		// The refresh and the field actions follow game time, so they stop while it is paused.
		timerWaiting -= Time.deltaTime;
		if (timerWaiting <= 0)
		{
			timerWaiting = 1f / updateNumberPerSecond;
			customUpdate();
		}
	}

	/// <summary>
	/// Brings every tile in line with the world data, which may have been written without a
	/// refresh, then runs the field actions of each.
	/// </summary>
	public virtual void customUpdate()
	{
		for (int i = 0; i < objectArray.Count; i++)
		{
			IReplacebleXYObject box = (IReplacebleXYObject)objectArray[i];
			refreshReplacableField(box);
			updateActionForReplacableField(box);
		}
		onRefreshWorldItems();
	}

	/// <summary>
	/// Only a tile whose cell changed is moved and updated, unless force is set.
	/// </summary>
	private void placeTile(IReplacebleXYObject box, bool force)
	{
		int posX = cellFor(box.objectID % mapX, prevPositionX - mapX / 2, mapX);
		int posY = cellFor(box.objectID / mapX, prevPositionY - mapY / 2, mapY);
		if (!force && box.objectPositionX == posX && box.objectPositionY == posY)
			return;
		box.transform.position = newPositionFor(posX, posY);
		box.objectPositionX = posX;
		box.objectPositionY = posY;
		updateItem(box, posX, posY);
	}

	/// <summary>
	/// The one cell in [start, start + count) that is congruent to slot modulo count.
	/// </summary>
	private static int cellFor(int slot, int start, int count)
	{
		int offset = (slot - start) % count;
		if (offset < 0)
			offset += count;
		return start + offset;
	}

	/// <summary>
	/// The tile that shows map cell (x, y), or null when that cell is out of view.
	/// </summary>
	public IReplacebleXYObject getFieldFor(int x, int y)
	{
		if (objectArray == null)
			return null;
		int slotX = x % mapX;
		if (slotX < 0)
			slotX += mapX;
		int slotY = y % mapY;
		if (slotY < 0)
			slotY += mapY;
		int index = slotY * mapX + slotX;
		if (index >= objectArray.Count)
			return null;
		IReplacebleXYObject box = (IReplacebleXYObject)objectArray[index];
		if (box.objectPositionX != x || box.objectPositionY != y)
			return null;
		return box;
	}

	public virtual double getObjectWidth()
	{
		return oneObjectSize.x;
	}

	public virtual double getObjectHeight()
	{
		return oneObjectSize.y;
	}

	public int getObjectsSize()
	{
		if (objectArray == null)
		{
			return 0;
		}
		return objectArray.Count;
	}

	protected abstract Vector3 newPositionFor(int newPositionX, int newPositionY);

	public virtual void updateItem(IReplacebleXYObject objectToUpdate, int newPosX, int newPosY)
	{
	}

	public virtual void onRefreshWorldItems()
	{
	}

	protected virtual void refreshReplacableField(IReplacebleXYObject ro)
	{
	}

	protected virtual void updateActionForReplacableField(IReplacebleXYObject ro)
	{
	}
}
