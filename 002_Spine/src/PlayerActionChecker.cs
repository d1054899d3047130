using UnityEngine;

public class PlayerActionChecker : MonoBehaviour
{
	/// <summary>
	/// Tags are compared by string hash, which is computed once for the constant.
	/// </summary>
	private int stoneTag = ((object)"stone").GetHashCode();

	private void OnTriggerEnter2D(Collider2D coll)
	{
		int codeTag = ((object)coll.gameObject.tag).GetHashCode();
		if (codeTag == stoneTag)
		{
			InGameController.getPlayer().hitToStone(coll.gameObject);
		}
	}
}
