using UnityEngine;

/// <summary>
/// Sits on the digger model and registers itself as Game.playerObj, so Game.destroyField can reach
/// it after a blast.
/// </summary>
public class PlayerLogic : MonoBehaviour
{
	private void Awake()
	{
		if (Game.get() != null)
			Game.get().playerObj = this;
	}

	/// <summary>
	/// A blast writes the cell without redrawing it; the tile is redrawn now, so a stone caught in
	/// the blast disappears with its falling behaviour instead of lingering until the next refresh.
	/// </summary>
	public void checkIfNeedDestroyStoneFor(int x, int y)
	{
		GameWorldHelper.updateActualStatus(x, y);
	}
}
