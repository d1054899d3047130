// Stand-in for UM_Player (Stan's Assets Ultimate Mobile; not rebuilt): a signed-in player of the
// local game service; it has no photo.
using UnityEngine;

public class UM_Player
{
	private readonly string playerId;
	private readonly string name;

	public UM_Player(string playerId, string name)
	{
		this.playerId = playerId;
		this.name = name;
	}

	public string PlayerId
	{
		get { return playerId; }
	}

	public string Name
	{
		get { return name; }
	}

	public Texture2D SmallPhoto
	{
		get { return null; }
	}

	public Texture2D BigPhoto
	{
		get { return null; }
	}
}
