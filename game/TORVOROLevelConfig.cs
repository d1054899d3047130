/// <summary>
/// Build indexes of the scenes the framework tells apart.
/// </summary>
public class TORVOROLevelConfig
{
	public class LevelID
	{
		public const int MenuView = 1;
		public const int InGame = 2;
	}
}
