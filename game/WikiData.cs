using UnityEngine;

/// <summary>
/// One wiki entry: a mineral (or the diamond or a treasure) of one world.
/// </summary>
public class WikiData
{
	public int mineralID;
	public int worldID;

	public string getName()
	{
		return Config.getMineralName(mineralID, (byte)worldID);
	}

	public string getValue()
	{
		return string.Empty + Config.getMineralValue(mineralID);
	}

	public Sprite getImage()
	{
		return Game.factory().getMineral((MineralType)mineralID);
	}
}
