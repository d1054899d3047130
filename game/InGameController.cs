/*
 * Owns the single player and keeps one static instance, set in Awake, that other code reaches
 * through get, getPlayer and getGameWorld. Each restart path rebuilds the same Player object's
 * model through createAndInitPlayer, places it with restartPlayer and the GameController
 * reposition calls, then unfreezes it with startPlayers. The no-argument death path and the
 * victory path also refill life and fuel, resume the game and force a save.
 */
using System.Linq;
using UnityEngine;

public class InGameController : MonoBehaviour
{
	protected static InGameController instance = null;

	public Player player1;

	public GameWorld gameWorld;

	public Camera onePlayerCamera;

	private TORVOROCamera2DFollow followCam;

	public void pauseResumeGameWorld(bool isPause)
	{
		gameWorld.pauseResumeGameWorld(isPause);
	}

	/// <summary>
	/// Runs from Awake after instance is set; the player is built but stays frozen until
	/// startPlayers is called.
	/// </summary>
	private void onAwake()
	{
		followCam = onePlayerCamera.gameObject.GetComponent<TORVOROCamera2DFollow>();
		initAsSinglePlayer();
	}

	private void initAsSinglePlayer()
	{
		player1 = createAndAttachPlayerTo(player1, 0);
	}

	public void updatePlayerCam()
	{
		if (followCam == null)
		{
			followCam = onePlayerCamera.gameObject.GetComponent<TORVOROCamera2DFollow>();
		}
		if (followCam != null)
		{
			followCam.showPlayerPosRightNow();
		}
	}

	/// <summary>
	/// X and Y are truncated to whole field coordinates here, while teleportPlayerToCoordinates
	/// passes them unrounded to the position-based call.
	/// </summary>
	public void teleportPlayerTo(float X, float Y)
	{
		GameController.get().forceRepositionWorldForPlayerToField((long)X, (long)Y);
		player1.startPlayerWithParticle();
	}

	public void teleportPlayerToCoordinates(float X, float Y)
	{
		GameController.get().forceRepositionWorldForPlayerToPos(X, Y);
		player1.startPlayerWithParticle();
	}

	private static Player createAndAttachPlayerTo(Player playerToCreate, int playerID)
	{
		return createAndInitPlayer(playerToCreate, playerID);
	}

	public void restartPlayers(GameSaveData world)
	{
		player1.restartPlayer(world, Vector2.zero);
	}

	public void startPlayers()
	{
		player1.startPlayerWithParticle();
	}

	/// <summary>
	/// loadFromBase is only logged. world must not be null; its saved position is applied inside
	/// restartPlayer and again here, and life, fuel and inventory are left as they are.
	/// </summary>
	public void restartPlayerAfterDeath(GameSaveData world, bool loadFromBase)
	{
		TORVOROBaseAbstract.i("restartPlayerAfterDeath - from base: " + loadFromBase);
		player1 = createAndInitPlayer(player1, 0);
		player1.restartPlayer(world, Vector2.zero);
		GameController.get().forceRepositionWorldForPlayerToPos(world.activePositionX, world.activePositionY);
		startPlayers();
	}

	/// <summary>
	/// Handles a death with no save to load: life and fuel are refilled, every mineral and action
	/// count is zeroed, and the player restarts at (79, 2). The save is forced after this reset, so
	/// the loss is stored, and the two messages appear after a 1000 delay.
	/// </summary>
	public void restartPlayerAfterDeath()
	{
		TORVOROBaseAbstract.i("restartPlayerAfterDeath - clearing user stuff...");
		Game.game().activeProgressBars[(int)ProgressType.Life] = Game.game().maxProgressBars[(int)ProgressType.Life];
		Game.game().activeProgressBars[(int)ProgressType.Fuel] = Game.game().maxProgressBars[(int)ProgressType.Fuel];
		for (int i = 0; i < Game.game().activeMinerals.Length; i++)
		{
			Game.game().activeMinerals[i] = 0;
		}
		for (int i = 0; i < Game.game().activeAction.Length; i++)
		{
			Game.game().activeAction[i] = 0;
		}
		player1 = createAndInitPlayer(player1, 0);
		player1.restartPlayer(null, new Vector2(79f, 2f));
		GameController.get().forceRepositionWorldForPlayerToPos(79.0, 2.0);
		startPlayers();
		GameController.get().resumeGame();
		Game.get().forceSave();
		TORVOROThread.onPostStart(this, 1000, delegate
		{
			GameController.getMainUI().showActionAs(Localization.Get("action_lost_all_minerals", true), ActionTextType.ACTION_ERROR, true);
			GameController.getMainUI().showActionAs(Localization.Get("action_lost_all_items", true), ActionTextType.ACTION_ERROR, true);
		});
	}

	/// <summary>
	/// Works like the death restart but keeps minerals and items, and restarts at the position
	/// stored in the current game data.
	/// </summary>
	public void restartPlayerAfterVictory()
	{
		TORVOROBaseAbstract.i("restartPlayerAfterVictory");
		Game.game().activeProgressBars[(int)ProgressType.Life] = Game.game().maxProgressBars[(int)ProgressType.Life];
		Game.game().activeProgressBars[(int)ProgressType.Fuel] = Game.game().maxProgressBars[(int)ProgressType.Fuel];
		player1 = createAndInitPlayer(player1, 0);
		player1.restartPlayer(Game.game(), Vector2.zero);
		GameController.get().forceRepositionWorldForPlayerToPos(Game.game().activePositionX, Game.game().activePositionY);
		startPlayers();
		GameController.get().resumeGame();
		Game.get().forceSave();
	}

	/// <summary>
	/// Reuses the given Player rather than creating one. The model index is the level from
	/// recountPlayerLevel (0 to 3), and initializePlayer leaves the player frozen.
	/// </summary>
	private static Player createAndInitPlayer(Player playerToInit, int playerID)
	{
		TORVOROBaseAbstract.i("Create a new player model for: " + playerID);
		playerToInit.name = "Player_" + playerID;
		playerToInit.createPlayerAs(playerID, playerToInit.recountPlayerLevel());
		playerToInit.initializePlayer();
		return playerToInit;
	}

	public int getPlayerLevel()
	{
		if (player1 == null)
		{
			return 0;
		}
		return player1.recountPlayerLevel();
	}

	/// <summary>
	/// Rebuilds the model for the current level; the player stays frozen until
	/// startPlayerWithParticle runs.
	/// </summary>
	public void updatePlayer()
	{
		player1 = createAndAttachPlayerTo(player1, 0);
	}

	public static InGameController get()
	{
		return instance;
	}

	public static Player getPlayer()
	{
		if (get() == null)
		{
			return null;
		}
		return get().player1;
	}

	/// <summary>
	/// Unlike getPlayer, this does not check for a missing instance.
	/// </summary>
	public static GameWorld getGameWorld()
	{
		return get().gameWorld;
	}

	private void Awake()
	{
		instance = this;
		onAwake();
	}
}
