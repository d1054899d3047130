/*
 * Wraps a digger model loaded from Resources and drives its life cycle. createPlayerAs swaps in
 * the model and caches its DiggerMove, initializePlayer and restartPlayer freeze and hide it, and
 * startPlayerWithParticle shows it and enables physics after a delay. Damage methods lower life
 * through Game, and checkPlayerLifes then runs a one-time death sequence that destroys the model
 * and opens the end screen. The flags waitForStart, isDead and isDyingAnimation gate what the
 * player may do.
 */
using System;
using UnityEngine;

public class Player : MonoBehaviour
{
	public static float playerSpeedY;

	public static ActionButtonType lastUsedAction = ActionButtonType.None;

	/// <summary>
	/// True from creation until the delayed callback in startPlayerWithParticle clears it; while it
	/// is true, checkIfPlayerMayDoAction refuses every action.
	/// </summary>
	protected bool waitForStart = true;

	private bool isDead;

	public bool isImmortal;

	public bool isDyingAnimation;

	public int playerID;

	public FieldParticleEmiterScript particleGlobalEmitter;

	public TORVOROStartStopParticleScript bossStartStopParticles;

	protected DiggerMove playerMove;

	private GameObject modelOfPlayer;

	/// <summary>
	/// Set by the damage methods and read after death to decide whether the explosion effect plays.
	/// </summary>
	private string destroyPlayerType = PlayerTriggerTypes.Death;

	/// <summary>
	/// Set through setAsImmortal; either this or the public isImmortal blocks damage and death.
	/// </summary>
	private bool isPlayerImmortal;

	public TORVOROStartStopParticleScript diggingParticles;

	private int activeLvl;

	public void forceGetActiveUserPosForSave()
	{
		if (Game.game() != null)
		{
			Game.game().activePositionX = base.transform.position.x;
			Game.game().activePositionY = base.transform.position.y;
		}
	}

	public void setFrozeState(bool isFrozen)
	{
		playerMove.setPlayerPhisicsState(!isFrozen);
	}

	/// <summary>
	/// The old model is destroyed immediately, so only one is parented here. The prefab comes from
	/// Players/digger_&lt;diggerID&gt; and is scaled to 0.95. Any exception, such as a missing
	/// prefab, is only logged.
	/// </summary>
	public virtual void createPlayerAs(int playerIDNew, int diggerID)
	{
		try
		{
			if (modelOfPlayer != null)
			{
				UnityEngine.Object.DestroyImmediate(modelOfPlayer);
			}
			modelOfPlayer = (UnityEngine.Object.Instantiate(Resources.Load("Players/digger_" + diggerID, typeof(GameObject))) as GameObject);
			modelOfPlayer.transform.SetParent(base.transform);
			modelOfPlayer.transform.localPosition = Vector3.zero;
			modelOfPlayer.transform.localScale = new Vector3(0.95f, 0.95f, 1f);
			modelOfPlayer.SetActive(true);
			waitForStart = true;
			playerMove = modelOfPlayer.GetComponent<DiggerMove>();
			playerID = playerIDNew;
			stopDiggingFieldParticles();
			particleGlobalEmitter.stopParticles();
		}
		catch
		{
			TORVOROBaseAbstract.e("createPlayerAs - Player doesn't exist! - " + playerID);
		}
	}

	/// <summary>
	/// Needs playerMove from createPlayerAs. Clears the death flags and leaves physics off, so the
	/// player does not move until startPlayerWithParticle.
	/// </summary>
	public virtual void initializePlayer()
	{
		particleGlobalEmitter.stopParticles();
		playerMove.restartMoving();
		waitForStart = true;
		isDead = false;
		isDyingAnimation = false;
		playerMove.setPlayerPhisicsState(false);
	}

	public virtual void startPlayerWithParticle()
	{
		waitForStart = true;
		playerMove.restartMoving();
		particleGlobalEmitter.stopParticles();
		// Unity's null check skips this callback if the object was destroyed during the 100 delay.
		TORVOROSyncThread.onPostStart(100, delegate
		{
			if (this != null)
			{
				updatePlayerVisibility(isVisible: true);
				playerMove.setPlayerPhisicsState(true);
				waitForStart = false;
				TORVOROBaseAbstract.i("Start player");
			}
		});
	}

	/// <summary>
	/// Hides and freezes the player and places the world at the save's position, or at
	/// playerNewPosition when worldSave is null. It does not restart movement.
	/// </summary>
	public virtual void restartPlayer(GameSaveData worldSave, Vector2 playerNewPosition)
	{
		TORVOROBaseAbstract.i("Restart player for position " + playerNewPosition);
		stopBossBomb();
		waitForStart = true;
		playerMove.setPlayerPhisicsState(false);
		base.gameObject.SetActive(true);
		updatePlayerVisibility(false);
		particleGlobalEmitter.stopParticles();
		if (worldSave == null)
		{
			GameController.get().forceRepositionWorldForPlayerToPos(playerNewPosition.x, playerNewPosition.y);
		}
		else
		{
			GameController.get().forceRepositionWorldForPlayerToPos(worldSave.activePositionX, worldSave.activePositionY);
		}
	}

	/// <summary>
	/// The player counts as dead as soon as either life or fuel is at or below zero.
	/// </summary>
	private bool isAlive()
	{
		if (Game.game().activeProgressBars[(int)ProgressType.Life] <= 0f || Game.game().activeProgressBars[(int)ProgressType.Fuel] <= 0f)
		{
			return false;
		}

		return true;
	}

	public void checkPlayerLifes()
	{
		if (!isAlive())
		{
			if (!isPlayerImmortal && !isImmortal && !isDead && !isDyingAnimation)
			{
				destroyPlayerIfWeShould();
			}
		}
	}

	private void setDestroyPlayerType(string typeToDestroy)
	{
		destroyPlayerType = typeToDestroy;
	}

	/// <summary>
	/// These guards make the sequence run once, because isDead and isDyingAnimation are set below
	/// before the delayed steps.
	/// </summary>
	private void destroyPlayerIfWeShould()
	{
		if (isPlayerImmortal || isImmortal || isDead || isDyingAnimation)
		{
			return;
		}
		if (isAlive())
		{
			return;
		}
		playerMove.gameObject.SetActive(false);
		Game.game().activePositionX = base.transform.position.x;
		Game.game().activePositionY = base.transform.position.y;
		FactorySoundManager.factory().stopEngine();
		DiggerInputManager.reset();
		isDyingAnimation = true;
		GameController.getMainUI().clearConsole();
		GameController.get().hideAllUI();
		isDead = true;
		stopDiggingFieldParticles();
		playerMove.stopMoving();
		playerMove.getDiggerAnimations().updateIsDead(true);
		playerMove.setPlayerPhisicsState(false);
		// Time runs at normal speed during the death animation; the second callback sets it to 0
		// once the end screen opens.
		Time.timeScale = 1f;
		TORVOROThread.onPostStart(this, 10, delegate
		{
			// DeathFallHit, DeathExplosion and the default Death all hold "death", so the
			// explosion effect plays for these and for stone deaths.
			if (destroyPlayerType == PlayerTriggerTypes.DeathExplosion || destroyPlayerType == PlayerTriggerTypes.DeathFallHit || destroyPlayerType == PlayerTriggerTypes.DeathStone)
			{
				Game.soundPlayer().playExplosionEnd();
				playParticleFromEmitterWithId(PlayerParticleTypes.DestroyPlayer);
			}
		});
		playerMove.getRigidbody().isKinematic = true;
		GameController.getMainUI().showActionAs(Localization.Get("action_game_over", true), ActionTextType.ACTION_ERROR, true);
		TORVOROThread.onPostStart(Game.get(), 1500, delegate
		{
			if (this != null)
			{
				playerMove.getRigidbody().isKinematic = true;
				// playerMove sits on the model object itself, so this destroys the whole model. A
				// later createPlayerAs then finds modelOfPlayer null under Unity's check and loads
				// a new one.
				UnityEngine.Object.DestroyImmediate(playerMove.gameObject);
				isDyingAnimation = false;
				Time.timeScale = 0f;
				GameController.get().pauseGame();
				GameController.getEndGameUI().onShow();
			}
		});
	}

	private void runHitAnim()
	{
		playerMove.playInAnimator(PlayerTriggerTypes.Hit);
	}

	private void runShieldAnim()
	{
		playerMove.playInAnimator(PlayerTriggerTypes.HitShield);
	}

	/// <summary>
	/// Takes 99999 life and marks a stone death; the death itself starts when checkPlayerLifes next
	/// runs.
	/// </summary>
	public void hitToStone(GameObject stoneObj)
	{
		if (!isPlayerImmortal && !isImmortal && !isDead)
		{
			Game.lostLife(99999f);
			setDestroyPlayerType(PlayerTriggerTypes.DeathStone);
		}
	}

	public void hitToGround(float damage)
	{
		if (isPlayerImmortal || isImmortal || isDead)
		{
			return;
		}
		// The shield percent removes that share of the damage, and then fractions are dropped. For
		// example, 25 damage with a 40 percent shield gives 15, 1.5 becomes 1, and anything under
		// 1 is ignored.
		if (Game.game().activeShieldPercent > 0f)
		{
			damage -= (damage * (Game.game().activeShieldPercent / 100f));
		}
		damage = (int)(damage);
		if (damage <= 0f)
		{
			return;
		}
		Game.lostLife(damage);
		if (!isAlive())
		{
			setDestroyPlayerType(PlayerTriggerTypes.DeathFallHit);
		}
	}

	public bool isPlayerDead()
	{
		return isDead;
	}

	public bool isReadyToPlay()
	{
		return !waitForStart;
	}

	public void setAsImmortal(bool isImmortal)
	{
		isPlayerImmortal = isImmortal;
	}

	public bool checkIfPlayerMayDoAction()
	{
		if (isDead)
		{
			return false;
		}
		if (waitForStart)
		{
			return false;
		}
		if (playerMove.userIsDigging())
		{
			return false;
		}
		if (playerMove.isUserFlyingOrMoving())
		{
			return false;
		}
		return true;
	}

	public float getPlayerPosY()
	{
		return base.transform.position.y;
	}

	public float getPlayerPosX()
	{
		return base.transform.position.x;
	}

	/// <summary>
	/// Both velocity getters return -1 when no movement component is cached.
	/// </summary>
	public float getPlayerVelY()
	{
		if (playerMove == null)
		{
			return -1f;
		}
		return playerMove.getPlayerVelY();
	}

	public float getPlayerVelX()
	{
		if (playerMove == null)
		{
			return -1f;
		}
		return playerMove.getPlayerVelX();
	}

	public int getPlayerFieldX()
	{
		if (playerMove == null)
		{
			return -1;
		}
		return playerMove.getPlayerFieldX();
	}

	public int getPlayerFieldY()
	{
		if (playerMove == null)
		{
			return -1;
		}
		return playerMove.getPlayerFieldY();
	}

	public void startDiggingFieldParticles(DIG_DIRECTION dir)
	{
		// Rotation is 0 for down, 90 for right and -90 for left; any other direction keeps the
		// previous rotation.
		if (dir == DIG_DIRECTION.DIG_DOWN)
		{
			diggingParticles.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
		}
		else if (dir == DIG_DIRECTION.DIG_RIGHT)
		{
			diggingParticles.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
		}
		else if (dir == DIG_DIRECTION.DIG_LEFT)
		{
			diggingParticles.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -90f));
		}
		diggingParticles.playParticles();
	}

	public void stopDiggingFieldParticles()
	{
		diggingParticles.stopParticles();
	}

	public void updateIfIsInsideBase(bool isInside)
	{
		if (playerMove != null)
		{
			playerMove.updateIfIsInsideBase(isInside);
		}
	}

	public void waitForMapUpdate(bool needToWait)
	{
		updatePlayerVisibility(!needToWait);
		playerMove.setPlayerPhisicsState(!needToWait);
	}

	public Rigidbody2D getRigidbody()
	{
		if (playerMove != null)
		{
			return playerMove.getRigidbody();
		}
		return null;
	}

	private void updatePlayerVisibility(bool isVisible)
	{
		MeshRenderer[] componentsInChildren = base.gameObject.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].enabled = isVisible;
		}
	}

	private void playParticleFromEmitterWithId(PlayerParticleTypes id, OnEndParticleSystemDelegate endDelegate = null)
	{
		if (id == PlayerParticleTypes.None)
		{
			return;
		}
		particleGlobalEmitter.gameObject.SetActive(true);
		// The enum value is passed to the emitter as the particle index.
		particleGlobalEmitter.playParticles((int)(id), endDelegate);
	}

	public bool isPlayerFlying()
	{
		return this.playerMove.isPlayerFlying();
	}

	public void playBossBombs()
	{
		bossStartStopParticles.gameObject.SetActive(true);
		bossStartStopParticles.playParticles(delegate
		{
			stopBossBomb();
		});
	}

	private void stopBossBomb()
	{
		bossStartStopParticles.stopParticles();
		bossStartStopParticles.gameObject.SetActive(false);
	}

	public int getActivePlayerLevel()
	{
		return activeLvl;
	}

	/// <summary>
	/// The level comes from the sum of all part levels: under 10 is 0, 10 to 29 is 1, 30 to 59 is
	/// 2, and 60 or more is 3. For example, parts 5, 8 and 7 sum to 20, giving 1, and a null array
	/// counts as 0. The result is also cached for getActivePlayerLevel.
	/// </summary>
	public int recountPlayerLevel()
	{
		int result = 0;
		if (Game.game().activePartsLevels != null)
		{
			for (int i = 0; i < Game.game().activePartsLevels.Length; i++)
			{
				result += Game.game().activePartsLevels[i];
			}
		}
		if (result < 10)
		{
			activeLvl = 0;
		}
		else if (result < 30)
		{
			activeLvl = 1;
		}
		else if (result < 60)
		{
			activeLvl = 2;
		}
		else
		{
			activeLvl = 3;
		}
		return activeLvl;
	}

	public bool userIsBusy()
	{
		return playerMove.userIsBusy();
	}

	public bool userIsMoving()
	{
		return playerMove.userIsMoving();
	}

	public bool userIsDigging()
	{
		return playerMove.userIsDigging();
	}

	public void bossHit(float hitForce)
	{
		// The push follows the boss's facing: positive x when the boss faces right, negative
		// otherwise, always with an upward impulse of 3.
		bool isBossFacingRight = GameController.getBossCtr().isRight();
		float pushX = hitForce;
		if (!isBossFacingRight)
		{
			pushX = 0f - hitForce;
		}
		if (getRigidbody() != null)
		{
			getRigidbody().AddForce(new Vector2(pushX, 3f), ForceMode2D.Impulse);
		}
	}
}
