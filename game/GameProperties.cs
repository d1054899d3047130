/// <summary>
/// The size of the world in cells. Rows past mapYBoundary are the boss arena at the bottom of the
/// world (see GameWorldHelper).
/// </summary>
public static class GameProperties
{
	public static int mapXMaximum = Config.MAX_WORLD_X;
	public static int mapYMaximum = Config.MAX_WORLD_Y;
	public static int mapYBoundary = Config.MAX_WORLD_Y - 9;
}
