/*
 * Passes each trigger contact whose tag is "stone" to the current player's hitToStone.
 */
using UnityEngine;

public class PlayerActionChecker : MonoBehaviour
{
	private int stoneTag = "stone".GetHashCode();

	private void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag.GetHashCode() == stoneTag)
		{
			InGameController.getPlayer().hitToStone(coll.gameObject);
		}
	}
}
