// Stand-in for IronSource and IronSourceIAgent (ironSource ads SDK; not rebuilt): the agent is told of
// application pauses and keeps the last state.
public interface IronSourceIAgent
{
	void onApplicationPause(bool isPaused);
}

public class IronSource
{
	private class LocalAgent : IronSourceIAgent
	{
		public bool paused;

		public void onApplicationPause(bool isPaused)
		{
			paused = isPaused;
		}
	}

	private static readonly LocalAgent agent = new LocalAgent();

	public static IronSourceIAgent Agent
	{
		get { return agent; }
	}
}
