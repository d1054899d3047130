using UnityEngine;

/// <summary>
/// The older game's ground object (Game.groundObj); it holds the player's movement.
/// </summary>
public class GroundMove : MonoBehaviour
{
	public PlayerMove playerMove;
}
