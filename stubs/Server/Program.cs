// Stand-in for the game's own servers (not rebuilt): starts StandInServer on 127.0.0.1 and serves until stopped.
// Settings: GAME_SERVER_PORT (default 8766), GAME_SERVER_STORE (where uploads are kept, default $TMPDIR/digger-server).
using System;
using System.IO;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
		string store = Environment.GetEnvironmentVariable("GAME_SERVER_STORE");
		StandInServer server = new StandInServer(string.IsNullOrEmpty(port) ? 8766 : int.Parse(port),
			Path.Combine(AppContext.BaseDirectory, "data"), string.IsNullOrEmpty(store) ? Path.Combine(Path.GetTempPath(), "digger-server") : store, Console.Out);
		server.start();
		Console.WriteLine("server: listening on 127.0.0.1:" + server.port + ", uploads kept in " + Path.GetFullPath(server.storeDir));
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
}
