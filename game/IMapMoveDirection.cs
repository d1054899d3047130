/// <summary>
/// MoveNone is 0 and the default, and the four directions take 1 to 4.
/// </summary>
public enum IMapMoveDirection{
	MoveNone=0,
	MoveUp=1,
	MoveDown=2,
	MoveLeft=3,
	MoveRight=4,
}
