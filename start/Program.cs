using System;

/// <summary>
/// Starts the game headless: registers the scenes, loads scene 0 and runs the commands read from
/// standard input (see Shell).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.register();
		Scenes.boot();
		new Shell(Console.Out).run(Console.In);
		return 0;
	}
}
