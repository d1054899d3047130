using UnityEngine;

/// <summary>
/// The boss in the arena below GameProperties.mapYBoundary. It walks at the digger along the
/// arena floor and throws it back on contact; bombs thrown near it take its life
/// (Game.activeBossLife), and at zero the game ends (GameController.finishAndEndGame).
/// </summary>
public class BossController : MonoBehaviour
{
	public float speed = 2f;
	public float hitForce = 8f;
	public float hitDamage = 20f;
	public float hitDelay = 1.5f;
	public int leftCell = 2;
	public int rightCell = 20;

	/// <summary>
	/// Life taken by one bomb of number 1; a bomb of number 2 takes twice as much.
	/// </summary>
	public float bombDamage = 100f;

	private bool facingRight;
	private float hitTimer;

	/// <summary>
	/// Called when the digger enters the arena: the boss comes back with full life at the far end
	/// of the floor.
	/// </summary>
	public void startFight()
	{
		Game.isBossMode = true;
		Game.activeBossLife = Game.maxBossLife;
		hitTimer = hitDelay;
		transform.position = new Vector3(rightCell * Game.worldBoxSize.x, -(GameProperties.mapYBoundary + 8) * Game.worldBoxSize.y, transform.position.z);
		gameObject.SetActive(true);
	}

	private void Update()
	{
		if (!Game.isBossMode || Time.deltaTime <= 0f)
			return;
		Player player = InGameController.getPlayer();
		if (player == null || player.isPlayerDead())
			return;
		Vector3 pos = transform.position;
		float dx = player.getPlayerPosX() - pos.x;
		float dy = player.getPlayerPosY() - pos.y;
		facingRight = dx > 0f;
		float step = Mathf.Min(Mathf.Abs(dx), speed * Time.deltaTime) * Mathf.Sign(dx);
		pos.x = Mathf.Clamp(pos.x + step, leftCell * Game.worldBoxSize.x, rightCell * Game.worldBoxSize.x);
		transform.position = pos;

		hitTimer -= Time.deltaTime;
		if (hitTimer <= 0f && Mathf.Abs(dx) < Game.worldBoxSize.x && Mathf.Abs(dy) < 1.5f * Game.worldBoxSize.y)
		{
			hitTimer = hitDelay;
			player.bossHit(hitForce);
			Game.lostLife(hitDamage, null);
		}
	}

	public bool isRight()
	{
		return facingRight;
	}

	/// <summary>
	/// distance is the bomb's distance along x; number 1 reaches two cells, number 2 three.
	/// </summary>
	public void checkIfHit(float distance, int bombNumber)
	{
		if (!Game.isBossMode)
			return;
		float reach = (bombNumber >= 2 ? 3f : 2f) * Game.worldBoxSize.x;
		if (distance > reach)
		{
			GameController.getMainUI().showActionAs(Localization.Get("action_boss_missed", true), ActionTextType.ACTION_INFO, true);
			return;
		}
		Game.activeBossLife -= bombDamage * Mathf.Max(1, bombNumber) * Mathf.Max(1f, Game.game().activeExplosionPower);
		if (Game.activeBossLife > 0f)
			return;
		Game.activeBossLife = 0f;
		Game.isBossMode = false;
		gameObject.SetActive(false);
		GameController.@get().finishAndEndGame();
	}
}
