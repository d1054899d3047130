using UnityEngine;

/// <summary>
/// The game's sprites, set in the inspector: the ground, the minerals, treasures, missions and
/// action items. A sprite left unset is loaded from Resources under "Sprites/" and its name.
/// </summary>
public class FactorySpriteManager : TORVOROFactorySprites
{
	public Sprite fieldTexture;
	public Sprite immortalTexture;
	public Sprite boardIcoTexture;
	public Sprite diamondTexture;
	public Sprite unknownTexture;
	public Sprite unknownMainMenuTexture;

	/// <summary>
	/// Indexed by the mineral (MineralType 0-28).
	/// </summary>
	public Sprite[] mineralTextures;
	/// <summary>
	/// Indexed by the treasure (MineralType.mineral_item_0 is treasure 0).
	/// </summary>
	public Sprite[] tresureTextures;
	/// <summary>
	/// 0 the depth mission, 1 the money mission.
	/// </summary>
	public Sprite[] missionTextures;
	/// <summary>
	/// Indexed by ActionButtonType.
	/// </summary>
	public Sprite[] actionTextures;

	/// <summary>
	/// The atlas sprite names of the action items, indexed by ActionButtonType.
	/// </summary>
	private static readonly string[] actionTextureNames = { "action_2", "action_11", "action_4", "action_1", "action_0", "action_5" };

	/// <summary>
	/// The boot scene holds the factory; a scene started without it gets one made here.
	/// </summary>
	public static FactorySpriteManager factory()
	{
		if (instance == null)
			new GameObject("FactorySpriteManager").AddComponent<FactorySpriteManager>();
		return (FactorySpriteManager)instance;
	}

	protected override void onAwake()
	{
		fieldTexture = orLoad(fieldTexture, "field");
		immortalTexture = orLoad(immortalTexture, "immortal");
		boardIcoTexture = orLoad(boardIcoTexture, "board_ico");
		diamondTexture = orLoad(diamondTexture, "diament");
		unknownTexture = orLoad(unknownTexture, "unknown");
		unknownMainMenuTexture = orLoad(unknownMainMenuTexture, "unknown_menu");
		mineralTextures = orLoad(mineralTextures, Config.MINERAL_COST.Length, "mineral_");
		tresureTextures = orLoad(tresureTextures, Config.TRESURE_VALUE.Length, "tresure_");
		missionTextures = orLoad(missionTextures, 2, "mission_");
		if (actionTextures == null || actionTextures.Length == 0)
		{
			actionTextures = new Sprite[actionTextureNames.Length];
			for (int i = 0; i < actionTextures.Length; i++)
				actionTextures[i] = orLoad(null, actionTextureNames[i]);
		}
	}

	/// <summary>
	/// A mineral, or the diamond or a treasure by their MineralType.
	/// </summary>
	public Sprite getMineral(MineralType mineralType)
	{
		if (mineralType == MineralType.mineral_item_special_diamond)
			return getDiamond();
		if (mineralType >= MineralType.mineral_item_0 && mineralType <= MineralType.mineral_item_8)
			return getTresure(mineralType - MineralType.mineral_item_0);
		return checkAndReturn(mineralTextures, (int)mineralType);
	}

	public Sprite getTresure(int tresureID)
	{
		return checkAndReturn(tresureTextures, tresureID);
	}

	public Sprite getDiamond()
	{
		return diamondTexture;
	}

	public Sprite getMission(int missionID)
	{
		return checkAndReturn(missionTextures, missionID);
	}

	public Sprite getActionTexture(int actionID)
	{
		return checkAndReturn(actionTextures, actionID);
	}

	/// <summary>
	/// The atlas sprite name of an action item; empty for no item.
	/// </summary>
	public string getActionTextureName(int actionID)
	{
		if (actionID < 0 || actionID >= actionTextureNames.Length)
			return string.Empty;
		return actionTextureNames[actionID];
	}

	public Sprite getUnknown()
	{
		return unknownTexture;
	}

	public Sprite getUnknownForMainMenu()
	{
		return unknownMainMenuTexture;
	}

	private static Sprite orLoad(Sprite sprite, string name)
	{
		if (sprite != null)
			return sprite;
		return Resources.Load<Sprite>("Sprites/" + name);
	}

	private static Sprite[] orLoad(Sprite[] sprites, int count, string prefix)
	{
		if (sprites != null && sprites.Length > 0)
			return sprites;
		sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = orLoad(null, prefix + i);
		return sprites;
	}
}
