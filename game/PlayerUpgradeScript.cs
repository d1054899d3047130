using UnityEngine;

/// <summary>
/// An idle digger shown in the menu (PlayerAutoMoveScript), drawn as the digger of one level.
/// </summary>
public class PlayerUpgradeScript : MonoBehaviour
{
	public UISprite diggerSprite;

	private DiggerAnimations diggerAnimations;

	private DiggerAnimations animations()
	{
		if (diggerAnimations == null)
			diggerAnimations = GetComponentInChildren<DiggerAnimations>();
		return diggerAnimations;
	}

	public void updatePlayerAnim(float speed)
	{
		if (animations() != null)
			diggerAnimations.updateSpeed(speed, 0f, 0f, 0f);
	}

	public void updateDigging(bool isDigging)
	{
		if (animations() != null)
			diggerAnimations.updateBools(isDigging, false);
	}

	/// <summary>
	/// level is the digger's level, 0 to 3.
	/// </summary>
	public void startIdleAnim(int level)
	{
		diggerSprite.spriteName = "digger_" + level;
		if (animations() != null)
			diggerAnimations.updateSleep(false);
	}
}
