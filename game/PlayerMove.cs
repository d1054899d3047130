/// <summary>
/// The older game's player movement, reached through GroundMove.playerMove and Game.player().
/// </summary>
public class PlayerMove : PlayerMoveBase
{
}
