using System.Collections;
using UnityEngine;

/// <summary>
/// Movement and digging of the digger model (Players/digger_N, a child of the Player). The arrows
/// of DiggerInputManager drive it: left and right drive along the tunnel, up flies, and pressing
/// down or into a wall while standing digs that cell. The Player object carries the Rigidbody2D,
/// so gravity and pushes move the whole player; the world grid keeps it out of solid cells.
/// Cell (x, y) is centred on (x * width, -y * height).
/// </summary>
public class DiggerMove : PlayerMoveBase
{
	public PlayerBoxChooser boxDown;
	public PlayerBoxChooser boxLeft;
	public PlayerBoxChooser boxRight;

	/// <summary>
	/// Half of the digger's box as a part of one cell; the model is drawn at 0.95 of a cell.
	/// </summary>
	public Vector2 halfSize = new Vector2(0.45f, 0.475f);

	/// <summary>
	/// Speed changes reach the full speed in a quarter of a second.
	/// </summary>
	private const float acceleration = 4f;
	private const float skin = 0.001f;

	private Player player;
	private Transform playerTr;
	private Rigidbody2D body;
	private DiggerAnimations diggerAnimations;

	private bool physicsEnabled;
	private bool isDigging;
	private bool isFlying;
	private bool isMoving;
	private bool isInsideBase;

	private DIG_DIRECTION digDirection = DIG_DIRECTION.DIG_NONE;
	private bool isBreakingHardField;
	private int digX;
	private int digY;
	private float digTime;
	private float digTimer;
	private Vector2 digFrom;
	private Vector2 digTo;
	private Vector2 lastPos;

	/// <summary>
	/// The model is parented to the Player only after it is made, so the lookups wait for that.
	/// </summary>
	private void init()
	{
		if (playerTr != null && playerTr != transform)
			return;
		player = GetComponentInParent<Player>();
		playerTr = player != null ? player.transform : transform;
		body = playerTr.GetComponent<Rigidbody2D>();
		if (body == null)
			body = playerTr.gameObject.AddComponent<Rigidbody2D>();
		body.freezeRotation = true;
		if (diggerAnimations == null)
			diggerAnimations = GetComponent<DiggerAnimations>();
		lastPos = playerTr.position;
	}

	public void setPlayerPhisicsState(bool isEnabled)
	{
		init();
		if (!isEnabled && isDigging)
			finishDigging();
		physicsEnabled = isEnabled;
		body.isKinematic = !isEnabled;
		body.simulated = isEnabled;
		body.velocity = Vector2.zero;
		lastPos = playerTr.position;
	}

	public void restartMoving()
	{
		init();
		isDigging = false;
		isFlying = false;
		isMoving = false;
		digDirection = DIG_DIRECTION.DIG_NONE;
		body.velocity = Vector2.zero;
		lastPos = playerTr.position;
		Player.playerSpeedY = 0f;
		turnTo(true);
		if (diggerAnimations != null)
		{
			diggerAnimations.updateIsDead(false);
			diggerAnimations.updateBools(false, false);
			diggerAnimations.updateSpeed(0f, 0f, 0f, 0f);
		}
	}

	/// <summary>
	/// A dig in progress is finished at once, so its cell does not stay half dug.
	/// </summary>
	public void stopMoving()
	{
		init();
		if (isDigging)
			finishDigging();
		isFlying = false;
		isMoving = false;
		body.velocity = Vector2.zero;
		if (diggerAnimations != null)
		{
			diggerAnimations.updateBools(false, false);
			diggerAnimations.updateSpeed(0f, 0f, 0f, 0f);
		}
	}

	public DiggerAnimations getDiggerAnimations()
	{
		if (diggerAnimations == null)
			diggerAnimations = GetComponent<DiggerAnimations>();
		return diggerAnimations;
	}

	public Rigidbody2D getRigidbody()
	{
		init();
		return body;
	}

	public void playInAnimator(string trigger)
	{
		if (getDiggerAnimations() != null)
			diggerAnimations.setTrigger(trigger);
	}

	public bool userIsDigging()
	{
		return isDigging;
	}

	public bool isUserFlyingOrMoving()
	{
		return isFlying || isMoving;
	}

	public bool isPlayerFlying()
	{
		return isFlying;
	}

	public bool userIsBusy()
	{
		return isDigging || !physicsEnabled;
	}

	public bool userIsMoving()
	{
		return isMoving;
	}

	public float getPlayerVelX()
	{
		init();
		return body.velocity.x;
	}

	public float getPlayerVelY()
	{
		init();
		return body.velocity.y;
	}

	public int getPlayerFieldX()
	{
		init();
		return cellX(playerTr.position.x);
	}

	public int getPlayerFieldY()
	{
		init();
		return cellY(playerTr.position.y);
	}

	/// <summary>
	/// Nothing is dug while the digger stands inside a base.
	/// </summary>
	public void updateIfIsInsideBase(bool isInside)
	{
		isInsideBase = isInside;
	}

	private void Update()
	{
		init();
		if (!physicsEnabled || Time.deltaTime <= 0f)
			return;
		if (isDigging)
		{
			updateDigging();
			return;
		}
		keepOutOfSolidCells();
		moveByInput();
		updateHeight();
		lastPos = playerTr.position;
	}

	private void OnEnable()
	{
		StartCoroutine(checkLifesAtEndOfFrame());
	}

	/// <summary>
	/// Life and fuel are checked once a frame after everything that can take them, digging and
	/// the hits of the physics step included, so a death always starts with the dying animation.
	/// </summary>
	private IEnumerator checkLifesAtEndOfFrame()
	{
		WaitForEndOfFrame endOfFrame = new WaitForEndOfFrame();
		while (true)
		{
			yield return endOfFrame;
			if (physicsEnabled && player != null)
				player.checkPlayerLifes();
		}
	}

	#region Moving

	private void moveByInput()
	{
		float inputX = 0f;
		float inputY = 0f;
		DiggerInputManager input = DiggerInputManager.input();
		if (input != null && input.areActive() && !Game.blockControllAfterHit && !Game.isUserFrozen)
		{
			inputX = input.getXAxis();
			inputY = input.getYAxis();
		}

		bool grounded = isStanding();
		if (grounded && inputY <= 0f && !isInsideBase && tryToDig(inputX, inputY))
			return;

		float maxX = Game.game().activeMaxVelX;
		float maxY = Game.game().activeMaxVelY;
		Vector2 vel = body.velocity;
		vel.x = Mathf.MoveTowards(vel.x, inputX * maxX, maxX * acceleration * Time.deltaTime);
		if (inputY > 0f)
		{
			// The engine lifts the digger: gravity of the coming step is paid in advance.
			vel.y = Mathf.MoveTowards(vel.y, inputY * maxY, maxY * acceleration * Time.deltaTime);
			vel.y -= Physics2D.gravity.y * body.gravityScale * Time.deltaTime;
		}
		body.velocity = vel;
		Player.playerSpeedY = vel.y;

		if (inputX > 0f)
			turnTo(true);
		else if (inputX < 0f)
			turnTo(false);

		isFlying = inputY > 0f || !grounded;
		isMoving = Mathf.Abs(vel.x) > 0.05f || (!grounded && Mathf.Abs(vel.y) > 0.05f);
		if (diggerAnimations != null)
		{
			diggerAnimations.updateSpeed(Mathf.Abs(inputX), inputY, vel.x, vel.y);
			diggerAnimations.updateBools(false, isFlying);
		}
	}

	private void turnTo(bool right)
	{
		Vector3 scale = transform.localScale;
		float x = Mathf.Abs(scale.x);
		transform.localScale = new Vector3(right ? x : -x, scale.y, scale.z);
	}

	/// <summary>
	/// Replays the last move along x, then along y, and stops it at the first solid cell, so the
	/// digger never ends a frame inside the ground. A jump of more than two cells is a teleport and
	/// is taken as it is.
	/// </summary>
	private void keepOutOfSolidCells()
	{
		Vector2 now = playerTr.position;
		if (Mathf.Abs(now.x - lastPos.x) > 2f * cellWidth() || Mathf.Abs(now.y - lastPos.y) > 2f * cellHeight())
		{
			leaveSolidCell();
			return;
		}
		Vector2 vel = body.velocity;
		float hw = halfSize.x * cellWidth();
		float hh = halfSize.y * cellHeight();

		float x = now.x;
		float y = lastPos.y;
		bool right = now.x > lastPos.x;
		bool down = now.y < lastPos.y;
		if (x != lastPos.x)
		{
			int fromX = cellX(x - hw + skin), toX = cellX(x + hw - skin);
			int fromY = cellY(y + hh - skin), toY = cellY(y - hh + skin);
			for (int cx = fromX; cx <= toX; cx++)
			{
				for (int cy = fromY; cy <= toY; cy++)
				{
					if (!isSolid(cx, cy))
						continue;
					if (right)
						x = Mathf.Min(x, (cx - 0.5f) * cellWidth() - hw);
					else
						x = Mathf.Max(x, (cx + 0.5f) * cellWidth() + hw);
					vel.x = 0f;
				}
			}
		}

		y = now.y;
		if (y != lastPos.y)
		{
			int fromX = cellX(x - hw + skin), toX = cellX(x + hw - skin);
			int fromY = cellY(y + hh - skin), toY = cellY(y - hh + skin);
			for (int cx = fromX; cx <= toX; cx++)
			{
				for (int cy = fromY; cy <= toY; cy++)
				{
					if (!isSolid(cx, cy))
						continue;
					if (down)
						y = Mathf.Max(y, (-cy + 0.5f) * cellHeight() + hh);
					else
						y = Mathf.Min(y, (-cy - 0.5f) * cellHeight() - hh);
					vel.y = 0f;
				}
			}
		}

		playerTr.position = new Vector3(x, y, playerTr.position.z);
		body.velocity = vel;
		leaveSolidCell();
	}

	/// <summary>
	/// A digger that something else put inside the ground stands up on the first open cell above.
	/// </summary>
	private void leaveSolidCell()
	{
		Vector2 pos = playerTr.position;
		float hw = halfSize.x * cellWidth();
		float hh = halfSize.y * cellHeight();
		bool inside = false;
		for (int cx = cellX(pos.x - hw + skin); cx <= cellX(pos.x + hw - skin); cx++)
		{
			for (int cy = cellY(pos.y + hh - skin); cy <= cellY(pos.y - hh + skin); cy++)
			{
				if (isSolid(cx, cy))
					inside = true;
			}
		}
		if (!inside)
			return;
		int x = cellX(pos.x);
		for (int y = cellY(pos.y); y > cellY(pos.y) - 3; y--)
		{
			if (isSolid(x, y))
				continue;
			playerTr.position = new Vector3(x * cellWidth(), (-y - 0.5f) * cellHeight() + hh, playerTr.position.z);
			body.velocity = Vector2.zero;
			return;
		}
	}

	/// <summary>
	/// Standing means a solid cell right under the digger's box and no upward speed.
	/// </summary>
	private bool isStanding()
	{
		if (body.velocity.y > 0.01f)
			return false;
		Vector2 pos = playerTr.position;
		float hw = halfSize.x * cellWidth();
		float hh = halfSize.y * cellHeight();
		int row = cellY(pos.y - hh - 0.02f);
		for (int cx = cellX(pos.x - hw + skin); cx <= cellX(pos.x + hw - skin); cx++)
		{
			if (isSolid(cx, row))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Depth in cells: activeHeight is minus the row underground and 0 above it, totalHeight keeps
	/// the deepest row reached.
	/// </summary>
	private void updateHeight()
	{
		int row = getPlayerFieldY();
		Game.game().activeHeight = row > 0 ? -row : 0;
		if (row > Game.game().totalHeight)
			Game.game().totalHeight = row;
		if (row > GameProperties.mapYBoundary + 1 && Game.game().isBossDead == 0 && !Game.isBossMode && GameController.get() != null && GameController.getBossCtr() != null)
			GameController.getBossCtr().startFight();
	}

	#endregion

	#region Digging

	/// <summary>
	/// Down digs the cell below; left or right digs the cell beside once the digger is against it.
	/// </summary>
	private bool tryToDig(float inputX, float inputY)
	{
		Vector2 pos = playerTr.position;
		int x = cellX(pos.x);
		int y = cellY(pos.y);
		if (inputY < 0f && inputX == 0f)
		{
			if (!canDig(x, y + 1))
				return false;
			startDigging(DIG_DIRECTION.DIG_DOWN, x, y + 1);
			return true;
		}
		float hw = halfSize.x * cellWidth();
		// Close enough to the wall counts as against it, whatever holds the digger back.
		float reach = 0.06f * cellWidth();
		if (inputX > 0f && pos.x + hw >= (x + 0.5f) * cellWidth() - reach && canDig(x + 1, y))
		{
			startDigging(DIG_DIRECTION.DIG_RIGHT, x + 1, y);
			return true;
		}
		if (inputX < 0f && pos.x - hw <= (x - 0.5f) * cellWidth() + reach && canDig(x - 1, y))
		{
			startDigging(DIG_DIRECTION.DIG_LEFT, x - 1, y);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Open cells, the world's edges, bases and stones cannot be dug. A hard field takes two digs:
	/// the first only breaks it.
	/// </summary>
	private bool canDig(int x, int y)
	{
		if (GameWorldHelper.isEmptyInWorld(x, y))
			return false;
		MineralType type = GameWorldHelper.getWorld(x, y);
		if (type == MineralType.mineralImmortal || type == MineralType.mineralBuildBase || type == MineralType.mineralImmortalBase)
			return false;
		if (type == MineralType.mineral_stone || type == MineralType.mineral_stone_2)
			return false;
		return true;
	}

	/// <summary>
	/// The cell's content is collected at once and the cell is marked as being dug; the digger then
	/// drives into it for the dig time while the tile plays its dig mask.
	/// </summary>
	private void startDigging(DIG_DIRECTION direction, int x, int y)
	{
		isDigging = true;
		isFlying = false;
		isMoving = false;
		digDirection = direction;
		digX = x;
		digY = y;
		digTime = getDigTime();
		digTimer = 0f;
		digFrom = playerTr.position;
		isBreakingHardField = GameWorldHelper.getWorld(x, y) == MineralType.mineralHardField;
		if (isBreakingHardField)
			digTo = digFrom;
		else if (direction == DIG_DIRECTION.DIG_DOWN)
			digTo = new Vector2(x * cellWidth(), (-y - 0.5f) * cellHeight() + halfSize.y * cellHeight());
		else
			digTo = new Vector2(x * cellWidth(), digFrom.y);
		body.velocity = Vector2.zero;
		body.isKinematic = true;
		Player.playerSpeedY = 0f;
		if (direction == DIG_DIRECTION.DIG_LEFT)
			turnTo(false);
		else if (direction == DIG_DIRECTION.DIG_RIGHT)
			turnTo(true);

		Field field = getFieldToDig(direction, x, y);
		if (!isBreakingHardField)
		{
			Game.setFieldAsDigging(x, y);
			if (field != null)
			{
				field.refreshField();
				field.digField(direction, digTime);
			}
		}
		if (player != null)
			player.startDiggingFieldParticles(direction);
		if (diggerAnimations != null)
		{
			if (direction == DIG_DIRECTION.DIG_DOWN)
				diggerAnimations.playDigDown();
			else
				diggerAnimations.playDigHorizontal();
		}
	}

	private void updateDigging()
	{
		digTimer += Time.deltaTime;
		float part = Mathf.Clamp01(digTimer / digTime);
		Vector2 pos = Vector2.Lerp(digFrom, digTo, part);
		playerTr.position = new Vector3(pos.x, pos.y, playerTr.position.z);
		if (part >= 1f)
			finishDigging();
	}

	/// <summary>
	/// Empties the dug cell and gives the digger back to gravity and input.
	/// </summary>
	private void finishDigging()
	{
		isDigging = false;
		Field field = getFieldToDig(digDirection, digX, digY);
		if (isBreakingHardField)
			GameWorldHelper.updateWorld(MineralType.mineralHardFieldBroken, digX, digY);
		else if (field != null)
			field.stopDiggingField();
		else
			GameWorldHelper.updateWorld(MineralType.mineralNone, digX, digY);
		isBreakingHardField = false;
		digDirection = DIG_DIRECTION.DIG_NONE;
		body.isKinematic = !physicsEnabled;
		body.velocity = Vector2.zero;
		lastPos = playerTr.position;
		if (player != null)
			player.stopDiggingFieldParticles();
		if (diggerAnimations != null)
			diggerAnimations.updateBools(false, false);
	}

	/// <summary>
	/// The box chooser on that side names the tile when it touches it; otherwise the tile showing
	/// the cell is taken from the world grid.
	/// </summary>
	private Field getFieldToDig(DIG_DIRECTION direction, int x, int y)
	{
		PlayerBoxChooser chooser = boxDown;
		if (direction == DIG_DIRECTION.DIG_LEFT)
			chooser = boxLeft;
		else if (direction == DIG_DIRECTION.DIG_RIGHT)
			chooser = boxRight;
		if (chooser != null && chooser.belowField != null && chooser.belowField.getFieldX() == x && chooser.belowField.getFieldY() == y)
			return chooser.belowField;
		if (GameController.get() == null || GameController.getGameWorld() == null)
			return null;
		return GameController.getGameWorld().getField(x, y);
	}

	/// <summary>
	/// activeDiggSpeed is the time one cell takes, in seconds; better drills lower it.
	/// </summary>
	private float getDigTime()
	{
		float time = Game.game().activeDiggSpeed;
		if (time <= 0f)
			return 1f;
		return Mathf.Clamp(time, 0.05f, 5f);
	}

	#endregion

	#region Cells

	private static float cellWidth()
	{
		return Game.worldBoxSize.x;
	}

	private static float cellHeight()
	{
		return Game.worldBoxSize.y;
	}

	private static int cellX(float posX)
	{
		return Mathf.FloorToInt(posX / cellWidth() + 0.5f);
	}

	private static int cellY(float posY)
	{
		return Mathf.FloorToInt(-posY / cellHeight() + 0.5f);
	}

	/// <summary>
	/// A built base is open inside, as its tiles have no collision.
	/// </summary>
	private static bool isSolid(int x, int y)
	{
		if (GameWorldHelper.isEmptyInWorld(x, y))
			return false;
		return GameWorldHelper.getWorld(x, y) != MineralType.mineralBuildBase;
	}

	#endregion
}
