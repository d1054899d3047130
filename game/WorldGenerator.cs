using UnityEngine;

/// <summary>
/// Makes the world of a new game, indexed [x][y] with MineralType values; y 0 is the top row of
/// ground (the air above it and the fixed cells are GameWorldHelper's). Deeper rows hold more
/// valuable minerals, and stones, gas and lava come in deeper and more often; treasures and
/// diamonds are rare. A tutorial world has no stones, gas or lava. Random numbers come from
/// UnityEngine.Random, or from System.Random while isRandomFromThread is set (off the main
/// thread).
/// </summary>
public static class WorldGenerator
{
	public static bool isRandomFromThread = false;

	private static readonly System.Random threadRandom = new System.Random(12345);

	/// <summary>
	/// Minerals in each world, the cheapest first; world 1 has the smaller second set.
	/// </summary>
	private static readonly int[] mineralsInWorld = { 29, 20, 29 };

	private const float MINERAL_CHANCE = 0.12f;
	private const float CAVE_CHANCE = 0.02f;
	private const float DIAMOND_CHANCE = 0.004f;
	private const float TRESURE_CHANCE = 0.002f;

	public static byte[][] createWorld(bool isTutorial, byte worldType)
	{
		byte[][] world = new byte[Config.MAX_WORLD_X][];
		for (int x = 0; x < Config.MAX_WORLD_X; x++)
		{
			world[x] = new byte[Config.MAX_WORLD_Y];
			for (int y = 0; y < Config.MAX_WORLD_Y; y++)
				world[x][y] = generate(y, isTutorial, worldType);
		}
		return world;
	}

	/// <summary>
	/// One new cell of world 0 (for a cell missing in an old save).
	/// </summary>
	public static byte getOneItemFor(int x, int y, bool isTutorial)
	{
		return generate(y, isTutorial, 0);
	}

	private static byte generate(int y, bool isTutorial, byte worldType)
	{
		// The top rows are plain ground with a few cheap minerals, so the start is safe.
		if (y <= 0)
			return (byte)MineralType.mineralField;
		int minerals = mineralsInWorld[worldType < mineralsInWorld.Length ? worldType : 0];
		float depth = (float)y / Config.MAX_WORLD_Y;
		float r = random();
		if (y < 6)
		{
			if (r < MINERAL_CHANCE)
				return (byte)(int)(random() * 3f * 0.999f);
			return (byte)MineralType.mineralField;
		}

		if (y >= 50)
		{
			if (r < TRESURE_CHANCE)
			{
				int tresures = Config.TRESURE_VALUE.Length;
				int top = Mathf.Min(tresures - 1, (int)(depth * tresures * 1.2f));
				return (byte)((int)MineralType.mineral_item_0 + (int)(random() * (top + 1) * 0.999f));
			}
			r -= TRESURE_CHANCE;
		}
		if (y >= 20)
		{
			if (r < DIAMOND_CHANCE)
				return (byte)MineralType.mineral_item_special_diamond;
			r -= DIAMOND_CHANCE;
		}
		if (!isTutorial)
		{
			if (y >= 300)
			{
				float lava = 0.004f + 0.02f * depth;
				if (r < lava)
					return (byte)(random() < 0.5f ? MineralType.mineral_lawa_0 : MineralType.mineral_lawa_1);
				r -= lava;
			}
			if (y >= 150)
			{
				float gas = 0.004f + 0.016f * depth;
				if (r < gas)
					return (byte)(random() < 0.5f ? MineralType.mineral_gas_0 : MineralType.mineral_gas_1);
				r -= gas;
			}
			if (y >= 8)
			{
				float stone = 0.02f + 0.03f * depth;
				if (r < stone)
					return (byte)(random() < 0.5f ? MineralType.mineral_stone : MineralType.mineral_stone_2);
				r -= stone;
			}
		}
		if (r < CAVE_CHANCE)
			return (byte)MineralType.mineralNone;
		r -= CAVE_CHANCE;
		if (r < MINERAL_CHANCE)
			return (byte)mineralFor(depth, minerals);
		return (byte)MineralType.mineralField;
	}

	/// <summary>
	/// The deepest mineral of the band grows with depth (all of them in the last fifth of the
	/// world); inside the band of seven the cheaper ones are more common.
	/// </summary>
	private static int mineralFor(float depth, int minerals)
	{
		int top = Mathf.Min(minerals - 1, (int)(depth / 0.8f * minerals));
		int low = Mathf.Max(0, top - 6);
		float r = random();
		int pos = low + (int)((top - low + 1) * r * r * 0.999f);
		return Mathf.Min(pos, top);
	}

	private static float random()
	{
		if (isRandomFromThread)
		{
			lock (threadRandom)
			{
				return (float)threadRandom.NextDouble();
			}
		}
		return Random.value;
	}
}
