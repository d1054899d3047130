using UnityEngine;

/// <summary>
/// What the world's hazards need from the scene and prefab data that is not in the repository:
/// the tile's solid collider that reports hard landings (FieldToPlayerCollision), the stone's
/// trigger, the tile animator's Shake and FallDown clips (the fall moves the stone one cell
/// down), the digger model's solid box and the trigger on it that a falling stone hits (PlayerActionChecker).
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The tile's collision object holds a solid box of one cell tagged "field"; the stone's
	/// collider is a trigger tagged "stone"; the special layer's animator plays Shake and FallDown.
	/// </summary>
	private static void giveFieldHazards(Field field, FieldActionsScript actions, BoxCollider2D stoneCollider)
	{
		GameObject ground = make("ground", field.collisions.transform, typeof(BoxCollider2D), typeof(FieldToPlayerCollision));
		ground.tag = "field";
		ground.GetComponent<BoxCollider2D>().size = Game.worldBoxSize;

		stoneCollider.gameObject.tag = "stone";
		stoneCollider.isTrigger = true;
		actions.stone.AddComponent<StoneFallMotion>();

		RuntimeAnimatorController c = new RuntimeAnimatorController();
		c.addState("idle");
		c.addState("Shake");
		c.addState("FallDown", ScriptableObject.CreateInstance<StoneFallClip>());
		actions.GetComponent<Animator>().runtimeAnimatorController = c;
	}

	/// <summary>
	/// The model's solid box sits at the bottom of a cell's box in the model (DiggerMove's box,
	/// as the model is drawn at 0.95), so every landing that DiggerMove stops reaches the ground's collider.
	/// A trigger a little smaller than the digger, on a child of the model, reports falling
	/// stones to the player.
	/// </summary>
	private static void giveStoneChecker(string prefab)
	{
		GameObject model = (GameObject)Resources.Load(prefab);
		BoxCollider2D solid = model.GetComponent<BoxCollider2D>();
		solid.offset = new Vector2(0f, (solid.size.y - Game.worldBoxSize.y) / 2f);
		if (model.GetComponentInChildren<PlayerActionChecker>() != null)
			return;
		GameObject checker = make("stoneChecker", model.transform, typeof(BoxCollider2D), typeof(PlayerActionChecker));
		BoxCollider2D box = checker.GetComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(0.9f * Game.worldBoxSize.x, 0.9f * Game.worldBoxSize.y);
	}
}

/// <summary>
/// The FallDown clip of a tile: the stone drops one cell (StoneFallMotion).
/// </summary>
public class StoneFallClip : StateMachineBehaviour
{
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		FieldActionsScript actions = animator.GetComponent<FieldActionsScript>();
		if (actions != null && actions.stone != null)
			actions.stone.GetComponent<StoneFallMotion>().fall();
	}
}

/// <summary>
/// Moves the stone from its cell to the cell below in a quarter of a second, the time the
/// stone component waits before it moves the stone in the world; hidden, it is back in its cell.
/// </summary>
public class StoneFallMotion : MonoBehaviour
{
	private const float fallTime = 0.25f;

	private float elapsed = -1f;

	public void fall()
	{
		elapsed = 0f;
		transform.localPosition = Vector3.zero;
	}

	private void Update()
	{
		if (elapsed < 0f)
			return;
		elapsed += Time.deltaTime;
		float part = Mathf.Clamp01(elapsed / fallTime);
		transform.localPosition = new Vector3(0f, -part * Game.worldBoxSize.y, 0f);
		if (part >= 1f)
			elapsed = -1f;
	}

	private void OnDisable()
	{
		elapsed = -1f;
		transform.localPosition = Vector3.zero;
	}
}
