/*
 * Shared static helpers: load a digger image by index, shorten money amounts with K, M and B,
 * price fuel and life refills, destroy grid cells around the player for a bomb, and spread water
 * through the world grid. The bomb code freezes the player through the shared Game.isUserFrozen
 * flag and clears it from a delayed TORVOROSyncThread callback. The water code reads and writes
 * cells through GameWorldHelper.
 */
using UnityEngine;

public class GUtils
{
	/// <summary>
	/// Negative IDs fall back to 0, and Resources.Load returns null when no asset exists at
	/// Players/UI/digger_&lt;id&gt;.
	/// </summary>
	public static Texture2D loadPlayerTexture(int playerID)
	{
		if (playerID < 0)
		{
			playerID = 0;
		}
		return (Texture2D)Resources.Load("Players/UI/digger_" + playerID, typeof(Texture2D));
	}

	public static Sprite loadPlayerSprite(int playerID)
	{
		if (playerID < 0)
		{
			playerID = 0;
		}
		Texture2D textureForID = loadPlayerTexture(playerID);
		return Sprite.Create(textureForID, new Rect(0f, 0f, textureForID.width, textureForID.height), new Vector2(0.5f, 0.5f));
	}

	/// <summary>
	/// Amounts below 10000, negatives included, print whole. Larger ones are scaled and cut toward
	/// zero by the long cast, so 12345 prints "12K" and 2500000 prints "2M".
	/// </summary>
	public static string formatMoney(long value)
	{
		if (value < 10000)
		{
			return string.Empty + value;
		}
		if (value < 1000000)
		{
			float thousands = (value * 1f) * 0.001f;
			return string.Format("{0}K", (long)(thousands));
		}
		if (value < 1000000000)
		{
			float millions = (value * 1f) * 0.000001f;
			return string.Format("{0}M", (long)(millions));
		}
		float billions = (value * 1f) * 0.000000001f;
		return string.Format("{0}B", (long)(billions));
	}

	/// <summary>
	/// Uses the same bands as formatMoney but rounds to two decimals instead of truncating, so
	/// 2500000 prints "2.50M". The decimal separator follows the current culture because no format
	/// provider is given.
	/// </summary>
	public static string formatMoneyWith2Places(long value)
	{
		if (value < 10000)
		{
			return string.Empty + value;
		}
		if (value < 1000000)
		{
			float thousands = (value * 1f) * 0.001f;
			return string.Format("{0:0.00}K", (thousands));
		}
		if (value < 1000000000)
		{
			float millions = (value * 1f) * 0.000001f;
			return string.Format("{0:0.00}M", (millions));
		}
		float billions = (value * 1f) * 0.000000001f;
		return string.Format("{0:0.00}B", (billions));
	}

	/// <summary>
	/// The price rises in bands of the amount needed: 2 per unit below 10; 20 plus 4 per unit over
	/// 10 below 50; 60 plus 6 per unit over 50 below 100; and from 100 on, 12 per unit on the whole
	/// amount. For example, 5 gives 10, 30 gives 100, 70 gives 180 and 150 gives 1800. The long
	/// cast truncates toward zero (4.7 gives 9), and a negative amount lands in the first band.
	/// </summary>
	public static long recountFuelPrice(float needFuel)
	{
		if (needFuel < 10)
		{
			return (long)(needFuel * 2f);
		}
		if (needFuel < 50)
		{
			long result = (long)((needFuel - 10f) * 4f);
			return result + 20;
		}
		if (needFuel < 100)
		{
			long result = (long)((needFuel - 50f) * 6f);
			return result + 20 + 40;
		}
		return (long)(needFuel * 12f);
	}

	/// <summary>
	/// Uses the same banded formula as recountFuelPrice, so 30 gives 20 + (30 - 10) * 4 = 100.
	/// </summary>
	public static long recountLifePrice(float needLife)
	{
		if (needLife < 10)
		{
			return (long)(needLife * 2f);
		}
		if (needLife < 50)
		{
			long result = (long)((needLife - 10f) * 4f);
			return result + 20;
		}
		if (needLife < 100)
		{
			long result = (long)((needLife - 50f) * 6f);
			return result + 20 + 40;
		}
		return (long)(needLife * 12f);
	}

	/// <summary>
	/// In boss mode, only one blast is accepted per frozen period, and the boss is sent only the x
	/// distance to the player. Elsewhere, physics is switched off, cells around the player's grid
	/// cell are destroyed in a pattern that grows with activeExplosionPower, and physics and the
	/// flag come back after a 200 delay.
	/// </summary>
	public static void destroyNearPlayer(int bombNumber)
	{
		if (Game.isBossMode)
		{
			if (Game.isUserFrozen)
			{
				return;
			}
			Game.isUserFrozen = true;
			float distance = Mathf.Abs(GameController.getBossCtr().transform.position.x - InGameController.getPlayer().transform.position.x);
			GameController.getBossCtr().checkIfHit(distance, bombNumber);
			InGameController.getPlayer().playBossBombs();
			TORVOROSyncThread.onPostStart(400, delegate
			{
				Game.isUserFrozen = false;
			});
		}
		else
		{
			Game.isUserFrozen = true;
			InGameController.getPlayer().setFrozeState(true);
			int fieldXtmp = InGameController.getPlayer().getPlayerFieldX();
			int fieldYtmp = InGameController.getPlayer().getPlayerFieldY();
			// Pattern 1 always takes the cells at y+1 and y-1, and each power threshold adds more.
			// At power 9 or more it covers the whole 3-wide, 5-tall block from y-2 to y+2, except
			// the player's own cell.
			if (bombNumber == 1)
			{
				Game.soundPlayer().playExplosionBig();
				Game.destroyField(fieldXtmp, fieldYtmp + 1, MineralType.MineralExplosion);
				Game.destroyField(fieldXtmp, fieldYtmp - 1, MineralType.MineralExplosion);
				if (Game.game().activeExplosionPower >= 1f)
				{
					Game.destroyField(fieldXtmp - 1, fieldYtmp, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 1, fieldYtmp, MineralType.MineralExplosion);
				}
				if (Game.game().activeExplosionPower >= 3f)
				{
					Game.destroyField(fieldXtmp - 1, fieldYtmp + 1, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 1, fieldYtmp + 1, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp, fieldYtmp + 1, MineralType.MineralExplosion);
				}
				if (Game.game().activeExplosionPower >= 5f)
				{
					Game.destroyField(fieldXtmp - 1, fieldYtmp - 1, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 1, fieldYtmp - 1, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp, fieldYtmp - 1, MineralType.MineralExplosion);
				}
				if (Game.game().activeExplosionPower >= 7f)
				{
					Game.destroyField(fieldXtmp - 1, fieldYtmp + 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 1, fieldYtmp + 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp, fieldYtmp + 2, MineralType.MineralExplosion);
				}
				if (Game.game().activeExplosionPower >= 9f)
				{
					Game.destroyField(fieldXtmp - 1, fieldYtmp - 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 1, fieldYtmp - 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp, fieldYtmp - 2, MineralType.MineralExplosion);
				}
			}
			else if (bombNumber == 2)
			{
				// Pattern 2 always takes the four orthogonal neighbours. Power 2 fills the 3x3
				// square, 4 adds rows y-2 and y+2 for x-1 to x+1, 6 adds columns x-2 and x+2 from
				// y-1 to y+1, and 8 adds the four far corners, giving the full 5x5 square minus
				// the centre (24 cells).
				Game.soundPlayer().playExplosionBig();
				Game.destroyField(fieldXtmp, fieldYtmp - 1, MineralType.MineralExplosion);
				Game.destroyField(fieldXtmp, fieldYtmp + 1, MineralType.MineralExplosion);
				Game.destroyField(fieldXtmp - 1, fieldYtmp, MineralType.MineralExplosion);
				Game.destroyField(fieldXtmp + 1, fieldYtmp, MineralType.MineralExplosion);
				if (Game.game().activeExplosionPower >= 2f)
				{
					Game.destroyField(fieldXtmp - 1, fieldYtmp - 1, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 1, fieldYtmp - 1, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp - 1, fieldYtmp + 1, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 1, fieldYtmp + 1, MineralType.MineralExplosion);
				}
				if (Game.game().activeExplosionPower >= 4f)
				{
					Game.destroyField(fieldXtmp - 1, fieldYtmp - 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 1, fieldYtmp - 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp, fieldYtmp - 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp, fieldYtmp + 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp - 1, fieldYtmp + 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 1, fieldYtmp + 2, MineralType.MineralExplosion);
				}
				if (Game.game().activeExplosionPower >= 6f)
				{
					Game.destroyField(fieldXtmp - 2, fieldYtmp - 1, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp - 2, fieldYtmp, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp - 2, fieldYtmp + 1, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 2, fieldYtmp - 1, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 2, fieldYtmp, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 2, fieldYtmp + 1, MineralType.MineralExplosion);
				}
				if (Game.game().activeExplosionPower >= 8f)
				{
					Game.destroyField(fieldXtmp - 2, fieldYtmp + 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp - 2, fieldYtmp - 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 2, fieldYtmp + 2, MineralType.MineralExplosion);
					Game.destroyField(fieldXtmp + 2, fieldYtmp - 2, MineralType.MineralExplosion);
				}
			}
			// A bombNumber other than 1 or 2 destroys nothing and plays no sound, but it still
			// freezes the player until this callback runs.
			TORVOROSyncThread.onPostStart(200, delegate
			{
				InGameController.getPlayer().setFrozeState(false);
				Game.isUserFrozen = false;
			});
		}
	}

	/// <summary>
	/// Places a holder only on an empty cell. An occupied cell returns false unchanged; otherwise
	/// the result of updateWorld is returned.
	/// </summary>
	public static bool useWoodenHolder(int fieldX, int fieldY)
	{
		if (GameWorldHelper.getWorld(fieldX, fieldY) != MineralType.mineralNone)
		{
			return false;
		}
		return GameWorldHelper.updateWorld(MineralType.mineralWoodHolder, fieldX, fieldY);
	}

	public static void updateFieldThunder(int fieldX, int fieldY)
	{
	}

	public static void updateFieldWater(int fieldX, int fieldY)
	{
		_updateFieldAfterWater(fieldX, fieldY, 0);
		_updateFieldAfterWater(fieldX - 1, fieldY, 0);
		_updateFieldAfterWater(fieldX + 1, fieldY, 0);
	}

	/// <summary>
	/// The cell itself is converted without spreading, and flooding starts from the three cells on
	/// row y+1 (x-1, x and x+1).
	/// </summary>
	public static void updateFieldHorizontallyWater(int fieldX, int fieldY)
	{
		updateFieldAfterWater(fieldX, fieldY);
		_updateFieldAfterWater(fieldX, fieldY + 1, 0);
		_updateFieldAfterWater(fieldX - 1, fieldY + 1, 0);
		_updateFieldAfterWater(fieldX + 1, fieldY + 1, 0);
	}

	/// <summary>
	/// Recursive flood fill that spreads only from a cell that was empty and has just become water,
	/// going to its left, right and y+1 neighbours but never to y-1. A cell reached at depth 3 is
	/// still converted but spreads no further, so water reaches at most three steps from a depth-0
	/// seed. A cell already flooded is no longer empty, so reaching it again ends that branch.
	/// </summary>
	private static void _updateFieldAfterWater(int fieldX, int fieldY, int lvl)
	{
		if (!updateFieldAfterWater(fieldX, fieldY))
		{
			return;
		}
		if (lvl > 2)
		{
			return;
		}
		lvl++;
		_updateFieldAfterWater(fieldX - 1, fieldY, lvl);
		_updateFieldAfterWater(fieldX + 1, fieldY, lvl);
		_updateFieldAfterWater(fieldX, fieldY + 1, lvl);
	}

	/// <summary>
	/// Returns true only when an empty cell became water. Either lava type turns to stone, and
	/// types from mineralDirt to mineralGold3 become mineralField; both of these return false.
	/// Anything else stays unchanged.
	/// </summary>
	private static bool updateFieldAfterWater(int fieldX, int fieldY)
	{
		MineralType mType = GameWorldHelper.getWorld(fieldX, fieldY);
		if (mType == MineralType.mineralNone)
		{
			GameWorldHelper.updateWorld(MineralType.mineral_water, fieldX, fieldY);
			return true;
		}
		if (mType == MineralType.mineral_lawa_0 || mType == MineralType.mineral_lawa_1)
		{
			GameWorldHelper.updateWorld(MineralType.mineral_stone, fieldX, fieldY);
			return false;
		}
		// This test relies on the numeric order of MineralType: every value declared between
		// mineralDirt and mineralGold3 matches, so reordering the enum changes the result.
		if (mType >= MineralType.mineralDirt && mType <= MineralType.mineralGold3)
		{
			GameWorldHelper.updateWorld(MineralType.mineralField, fieldX, fieldY);
			return false;
		}
		return false;
	}
}
